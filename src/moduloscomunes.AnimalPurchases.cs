/*
 * Handles buying farm animals with in-game currency. Each Compra method checks that the player can
 * afford the price, probes for a structure with free room through TienesEspacioenEstructura,
 * spawns the animal prefab at that structure and links the two. It then records the animal, and
 * only after that deducts the money and reports the purchase to the mission system. The chosen
 * structure is passed between these steps through the shared static
 * VariablesGlobales.estructuraconsitiolibre, and the probes run just before it is read.
 * CompruebaExistenciaEstructuraAnimal answers the same room question for a numeric animal code
 * without buying anything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Aura2API;
using System.Security.Cryptography;
using Devdog.InventoryPro;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Returns true as soon as one structure type listed for the animal code reports room, probing
    /// in the order written, so earlier types take preference. For example, code 9 with a full
    /// henhouse and a free coop returns true after the COOP probe and never probes BARN. It returns
    /// false when every listed type is full or the code has no case.
    /// </summary>
    public static bool CompruebaExistenciaEstructuraAnimal(int tipoanimal)
    {
        // REVISA SI TIENE ALGUNA ESTRUCTURA PARA EL ANIMAL QUE HA PULSADO COMPRAR y SI TIENE ESTRUCTURA, ASIGNA EN VARIABLESGLOBALES.estructuraconsitiolibre LA ESTRUCTURA DESOCUPADA 
        switch (tipoanimal)
        {
            // Codes that share a block share one probe sequence and so get the same housing order.
            case 0: // gallina
            case 9: // pollito  
                if (TienesEspacioenEstructura("HENHOUSE")) return true;
                if (TienesEspacioenEstructura("COOP")) return true;
                if (TienesEspacioenEstructura("BARN")) return true;

                // Reaching a break means no listed structure reported room; control falls through
                // to the final return false.
                break;
            case 1: // corral
            case 8: // pollo
                if (TienesEspacioenEstructura("COOP")) return true;
                if (TienesEspacioenEstructura("BARN")) return true;

                break;
            case 2: // conejo
            case 10:// conejito
                if (TienesEspacioenEstructura("COOP")) return true;
                if (TienesEspacioenEstructura("BARN")) return true;

                break;
            case 3: // oveja
            case 11:// borreguito
                if (TienesEspacioenEstructura("COOP")) return true;
                if (TienesEspacioenEstructura("BARN")) return true;
                break;
            // Code 4 probes only STABLE and has no paired code, unlike the other blocks.
            case 4: // caballo
                if (TienesEspacioenEstructura("STABLE")) return true;
                break;
            case 5: // vaca
            case 12:// ternero
                if (TienesEspacioenEstructura("BARN")) return true;

                break;
            case 6: // cerdo
            case 13:// lechon
                if (TienesEspacioenEstructura("BARN")) return true;

                break;
            case 7: // cabra
            case 14:// cabrito
                if (TienesEspacioenEstructura("BARN")) return true;

                break;
        }
        // Any code outside 0 to 14 matches no case and also ends here with false.
        return false;

    }

    /// <summary>
    /// Buys one chicken at buyPrice. The steps run in a fixed order: affordability check, structure
    /// probe, spawn and link, record, deduct, feedback, mission. Every early exit happens before
    /// anything is spawned or charged.
    /// </summary>
    public static void CompraGallina(float buyPrice)
    {



        // CanRemoveCurrency only checks currency 1 against buyPrice and deducts nothing, so a
        // failure just plays the failure sound, shows the no-money message and returns.
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        // The && chain stops at the first type that reports room, so at least one probe has
        // succeeded once execution passes this block. The no-structure message appears only when
        // HENHOUSE, COOP and BARN all report no room.
        if (!TienesEspacioenEstructura("HENHOUSE") && !TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        // Repeats the probes so that the last probe made before
        // VariablesGlobales.estructuraconsitiolibre is read is the one that found room. Trace with
        // henhouse full, coop full and barn free: the check above probes all three, and this
        // condition probes HENHOUSE and COOP again. Both fail, so BARN is probed once more as the
        // final call. With a free henhouse the condition stops after its first probe and HENHOUSE
        // stays last.
        if (!TienesEspacioenEstructura("HENHOUSE") && !TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }



        // If the global holds no structure, nothing is spawned, no money is taken and no message
        // is shown; the method just ends.
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {

            // Resources.Load finds the prefab by its path under a Resources folder, and
            // Instantiate creates a new copy of it in the scene.
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Toon Chickenita")) as GameObject;
            // The new animal starts at the position of the chosen structure.
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            // The Mascota fields are filled before RenombraAnimalNuevo runs, so that call sees the
            // owning structure and the name held in VariablesGlobales.NOMBREMASCOTA.
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            // The structure's HABITANTES counter goes up by one before the animal is handed to
            // AsignaAnimalaEstaEstructura.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            // Called with true after the animal is linked to its structure and before any money is
            // removed.
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            // The price is taken only here, after the animal exists, so every return above leaves
            // the player's currency untouched.
            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            // Reports the purchase to the mission system with task id 7 and the label Gallina;
            // CompraGallinaPolluelo sends the same pair.
            IntentaCumplirTaskenMision(7, "Gallina");

        }
    }

    /// <summary>
    /// Runs the same steps as CompraGallina, with the same structure order, prefab and mission
    /// call; only the entry point differs.
    /// </summary>
    public static void CompraGallinaPolluelo(float buyPrice)
    {
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("HENHOUSE") && !TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        if (!TienesEspacioenEstructura("HENHOUSE") && !TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }



        if (VariablesGlobales.estructuraconsitiolibre != null)
        {

            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Toon Chickenita")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(7, "Gallina");

        }
    }


    /// <summary>
    /// Buys a pig. Only BARN is probed, so the single successful probe is also the last one before
    /// the global is read, and no re-probe is needed.
    /// </summary>
    public static void CompraCerdo(float buyPrice)
    {


        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        // When BARN reports no room, the purchase ends here with the failure sound and the
        // no-structure message.
        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }



        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            // Cerdito is the prefab used by both pig purchases.
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Cerdito" )) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            // Task id 14 with the label Pig; CompraCerdito sends the same pair.
            IntentaCumplirTaskenMision(14, "Pig");

        }
    }


    /// <summary>
    /// Same steps, prefab, BARN-only rule and mission call as CompraCerdo.
    /// </summary>
    public static void CompraCerdito(float buyPrice)
    {
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Cerdito")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(14, "Pig");
        }
    }
    /// <summary>
    /// Buys a cow, preferring COOP over BARN. It uses the same probe-then-re-probe pattern as
    /// CompraGallina, with two types instead of three.
    /// </summary>
    public static void CompraVaca(float buyPrice)
    {


        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        // If both COOP and BARN report no room, the purchase stops before anything is spawned.
        if ( !TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        // Trace with coop full and barn free: the check above probes COOP then BARN, and this
        // condition probes COOP again and fails, so BARN is probed last. With a free coop the
        // condition is false and COOP stays the last probe.
        if (!TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }



        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load( "Vaquita")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(13, "Cow");
        }
    }


    /// <summary>
    /// Follows CompraVaca step for step, with the same Vaquita prefab, COOP-then-BARN order, and
    /// task id 13 with label Cow.
    /// </summary>
    public static void CompraVaquita(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        if (!TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Vaquita")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(13, "Cow");

        }
    }


    /// <summary>
    /// Buys a sheep. Only BARN is probed, and the mission report uses task id 12 with label Sheep.
    /// </summary>
    public static void CompraOveja(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Ovejita" )) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);

            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(12, "Sheep");

        }
    }

    /// <summary>
    /// Same steps, Ovejita prefab, BARN-only rule and mission call as CompraOveja.
    /// </summary>
    public static void CompraOvejita(float buyPrice)
    {
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Ovejita")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);

            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(12, "Sheep");

        }
    }

    /// <summary>
    /// Buys a goat using the COOP-then-BARN probing of CompraVaca and the Cabrita prefab, and
    /// reports task id 10 with label Goat.
    /// </summary>
    public static void CompraCabra(float buyPrice)
    {



        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        if (!TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Cabrita" )) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(10, "Goat");

        }
    }

    /// <summary>
    /// Same steps, prefab, structure order and mission call as CompraCabra.
    /// </summary>
    public static void CompraCabrita(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        if (!TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Cabrita")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);

            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(10, "Goat");
        }
    }


    /// <summary>
    /// Buys a deer: BARN only, Ciervito prefab, and task id 15 with label Deer. The Debug.Log call
    /// writes to the Unity console on every call, including calls that then fail the checks below.
    /// </summary>
    public static void CompraCiervo(float buyPrice)
    {
        Debug.Log("ejecuta CompraCiervo");
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Ciervito")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);

            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(15, "Deer");
        }
    }

    /// <summary>
    /// Same steps, prefab, housing rule and mission call as CompraCiervo.
    /// </summary>
    public static void CompraCiervito(float buyPrice)
    {
        Debug.Log("ejecuta CompraCiervo");
        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Ciervito")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);

            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            IntentaCumplirTaskenMision(15, "Deer");
        }
    }

    /// <summary>
    /// Buys a horse into a STABLE. Unlike the other purchases it sets no Mascota fields and calls
    /// no mission task. Instead, after the money is removed, it turns off the Mount input, renames
    /// the object after its stable and fills CABALLOscript when that component is present.
    /// </summary>
    public static void CompraCaballo(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("STABLE"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            // The horse prefab is CABALLOABUELO; like every other animal, it is placed at the
            // structure's position.
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("CABALLOABUELO" )) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;

            // The stable's HABITANTES goes up and the horse is assigned before it is renamed
            // below.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            // This runs before the rename further down, so it receives the object under the name
            // Unity gave the copy at Instantiate, which ends in (Clone).
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            // The Mount component is optional: the null check skips the call when the prefab lacks
            // it, and EnableInput(false) turns its input off.
            if (NEW_ANIMAL.GetComponent<MalbersAnimations.HAP.Mount>() != null)
                NEW_ANIMAL.GetComponent<MalbersAnimations.HAP.Mount>().EnableInput(false);

            // The name is built from the stable's object name. A stable named Stable2 gives
            // CABALLO-Stable2, so two horses get the same name only when their stables share a
            // name.
            string nuevonombre =  "CABALLO-" + VariablesGlobales.estructuraconsitiolibre.gameObject.name;
            NEW_ANIMAL.gameObject.name = nuevonombre;

            // The stable stores this name in nombrecaballo, and it matches the object's name at
            // this point.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().nombrecaballo = NEW_ANIMAL.gameObject.name;
            Debug.Log("Caballo renombrado a: " + NEW_ANIMAL.gameObject.name);


            // The horse receives age 1, its stable and its own new name only when CABALLOscript is
            // present; without it, these values are never set.
            if (NEW_ANIMAL.GetComponent<CABALLOscript>() != null ) {
                NEW_ANIMAL.GetComponent<CABALLOscript>().edad = 1;
                NEW_ANIMAL.GetComponent<CABALLOscript>().migallinero = VariablesGlobales.estructuraconsitiolibre;
                NEW_ANIMAL.GetComponent<CABALLOscript>().minombre = NEW_ANIMAL.gameObject.name;
                    }

        }
    }
    /// <summary>
    /// Buys a young horse into a STABLE. It uses the Mascota setup of the other animals rather than
    /// the CABALLOscript path of CompraCaballo, and reports no mission task.
    /// </summary>
    public static void CompraCaballito(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("STABLE"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Caballito" )) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);

            InventoryManager.RemoveCurrency(1u, buyPrice);
            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();
        }
    }


    /// <summary>
    /// Buys a rabbit with COOP preferred over BARN, using the Conejito prefab, and reports task id
    /// 9 with label Rabbit.
    /// </summary>
    public static void CompraConejo(float buyPrice)
    {

        if (!InventoryManager.CanRemoveCurrency(1u, buyPrice, true))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        if (!TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            moduloscomunes.PlaySoundFailed();
            moduloscomunes.MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }
        // Re-probes so that BARN is the last probe whenever COOP is full, matching the pattern in
        // CompraVaca.
        if (!TienesEspacioenEstructura("COOP"))
        {
            TienesEspacioenEstructura("BARN");
        }

        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject NEW_ANIMAL = Instantiate(Resources.Load("Conejito")) as GameObject;
            Vector3 posicionestublo = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            NEW_ANIMAL.transform.position = posicionestublo;
            NEW_ANIMAL.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            NEW_ANIMAL.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            NEW_ANIMAL.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES++;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(NEW_ANIMAL);
            CreaAnimalCompradoenMatrizyLoOculta(NEW_ANIMAL, true);
            InventoryManager.RemoveCurrency(1u, buyPrice);

            moduloscomunes.PlaySoundMonedas();
            moduloscomunes.MuestraMensajeCompraAnimal();

            // Called last, after the money has been removed and the purchase message shown.
            IntentaCumplirTaskenMision(9, "Rabbit");

        }
    }

}
