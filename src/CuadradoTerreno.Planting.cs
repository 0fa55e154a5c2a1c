/*
 * Plants a seed on this terrain square. The numeric seed id selects one switch case, which records
 * the crop's growth settings and spawns one to six copies of a prefab from Resources. Each copy
 * sits at a named child anchor of the square, nudged by a random horizontal offset and given a
 * random rotation. Maturation day counts go into static fields on VariablesGlobales, so one value
 * is shared by every reader. crecimientoMaximo, estacionfruto and fruta are fields of this square.
 * Tree seeds also call InicializaArbolFrutal. After the switch, the seed's database item can
 * replace the seed day count through its var3 value.
 */
using System;
using UnityEngine;
using Devdog.InventoryPro;

public partial class CuadradoTerreno : MonoBehaviour
{
    /// <summary>
    /// Every case writes DIASNECESARIOSPARAMADURARFRUTO; most also write
    /// DIASNECESARIOSPARAMADURARSEMILLA and crecimientoMaximo, and any it skips keeps its earlier
    /// value. Preconditions: this square must have the child anchors the case asks for, and each
    /// prefab name must resolve under a Resources folder. Transform.Find returns null for a missing
    /// child, so reading pos.position then throws. Instantiate throws when Resources.Load finds
    /// nothing.
    /// </summary>
    public void plantarSemilla(uint tipoSemilla)
    {
        // The cases follow two patterns. Crops get rotation from DevuelveRotacionAleatoria and sit
        // at "Centro" or at "Pos1" to "Pos6". Trees get one instance at "Centro" with a yaw-only
        // random angle. Case order has no effect on matching, which is why 33 comes after 42.
        // There is no default, so an id without a case spawns nothing and goes straight to the
        // database lookup below the switch.
        switch (tipoSemilla)
        {
            // Single-instance crop: one "sandia" prefab at the "Centro" anchor, 10 seed days,
            // crecimientoMaximo 2. Only vegetal1 is assigned; vegetal2 through vegetal6 are not
            // touched by this case.
            case 7:
                {
                    // Because this is a static field, planting here changes the value seen by any
                    // other code that reads VariablesGlobales, not only this square. The var3
                    // check after the switch can still replace the 10.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 10;
                    // Crop cases set the fruit day count to 0. Every tree case sets it to 1, which
                    // sets crops apart from the trees that bear fruit repeatedly.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    // Fixed at 2 for this crop. Crop cases that leave out this assignment keep
                    // whatever crecimientoMaximo held before the call.
                    crecimientoMaximo = 2;
                    // Resources.Load looks the prefab up by this exact name. The `as GameObject`
                    // cast gives null if the created object is not a GameObject, and the transform
                    // access on the next lines would then throw.
                    vegetal1 = Instantiate(Resources.Load("sandia")) as GameObject;
                    // pos is a field that the cases reuse. It is reassigned right before each
                    // placement, so its value after the call is the last anchor looked up, here
                    // "Centro".
                    pos = transform.Find("Centro");
                    // Only x and z are jittered; y keeps the anchor's height. With the float
                    // overload of Random.Range both ends are included. Example: distancia 0.25 and
                    // anchor at (4, 1, 7) give x in [3.75, 4.25], y exactly 1, z in [6.75, 7.25].
                    // With distancia 0 the plant sits exactly on the anchor.
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));
                    // DevuelveRotacionAleatoria supplies the rotation for every crop instance.
                    // Tree cases use a Y-axis Euler angle instead.
                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "tomate" instances, one per anchor Pos1 to Pos4, with 6 seed days. This case
            // does not assign crecimientoMaximo, so the square keeps the value left by an earlier
            // planting or by its initial state.
            case 29:
                {
                    // If item 29 has var3 above 0, that value replaces this 6 after the switch.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 6;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    // The same prefab name is passed to Resources.Load again for each instance.
                    // Each Instantiate call makes an independent copy, so the four plants can be
                    // moved or destroyed separately through vegetal1 to vegetal4.
                    vegetal1 = Instantiate(Resources.Load("tomate")) as GameObject;
                    // The plot must have a direct child named "Pos1"; the same holds for "Pos2" to
                    // "Pos4" below.
                    pos = transform.Find("Pos1");
                    // Random.Range is called again for each instance, so the four tomato plants
                    // get independent offsets rather than one shared shift.
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    // Second instance: the pattern repeats with vegetal2 and anchor "Pos2". pos is
                    // overwritten first, so the offset is applied around the new anchor.
                    vegetal2 = Instantiate(Resources.Load("tomate")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("tomate")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    // The fourth instance fills the last slot for this crop. vegetal5 and vegetal6
                    // are not assigned in this case.
                    vegetal4 = Instantiate(Resources.Load("tomate")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "calabaza" instances at Pos1 to Pos4, the longest crop wait here at 12 seed
            // days, and crecimientoMaximo 2.
            case 30:
                {
                    // 12 days matches case 41. var3 on item 30 can still replace it.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 12;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("calabaza")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("calabaza")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("calabaza")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("calabaza")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "planta" instances at Pos1 to Pos4 with 6 seed days. Like case 29 it leaves
            // crecimientoMaximo unchanged.
            case 31:
                {
                    // Same day count as case 29. The two cases differ only in prefab name.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 6;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("planta")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("planta")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("planta")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("planta")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Six "zanahoria" instances, the largest count a case spawns, with 3 seed days. It
            // needs anchors Pos1 through Pos6 on the plot, and it leaves crecimientoMaximo
            // unchanged.
            case 32:
                {
                    // 3 days is the shortest hard-coded seed wait in this method, shared with case
                    // 34.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 3;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    // Only the six-instance cases look up "Pos5" and "Pos6". A plot that lacks
                    // them works for four-instance crops but throws here when pos.position is
                    // read.
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    // vegetal6 is assigned only by the six-instance cases. After a four-instance
                    // or single-instance planting it keeps whatever it held before.
                    vegetal6 = Instantiate(Resources.Load("zanahoria")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Six "rabano" instances at Pos1 to Pos6 with 3 seed days and crecimientoMaximo left
            // unchanged. The structure is the same as case 32.
            case 34:
                {
                    // If item 34's var3 is, for example, 5, the final value after the switch is 5
                    // rather than this 3.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 3;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("rabano")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "brocoli" instances at Pos1 to Pos4 with 5 seed days and crecimientoMaximo 2.
            case 36:
                {
                    // The 5-day wait matches the single-instance pepper cases 212, 223 and 227.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 5;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("brocoli")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("brocoli")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("brocoli")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("brocoli")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "plantapepino" instances at Pos1 to Pos4 with 7 seed days. crecimientoMaximo is
            // not assigned here.
            case 37:
                {
                    // 7 is the only crop value of its kind in this switch; var3 on item 37 can
                    // still replace it.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 7;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("plantapepino")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("plantapepino")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("plantapepino")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("plantapepino")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "lechuga" instances at Pos1 to Pos4 with 4 seed days and crecimientoMaximo 2.
            case 39:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 4;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("lechuga")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("lechuga")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("lechuga")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("lechuga")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Four "calabazarallada" instances at Pos1 to Pos4 with 12 seed days and
            // crecimientoMaximo 2. It matches case 30 except for the prefab.
            case 41:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 12;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("calabazarallada")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("calabazarallada")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("calabazarallada")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("calabazarallada")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }

            // Six "esparrago" instances at Pos1 to Pos6 with 4 seed days. This case leaves
            // crecimientoMaximo unchanged.
            case 42:
                {
                    // Same seed days as case 39 but with six plants instead of four.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 4;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("esparrago")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Tree case: one "Tree_RedApple" at "Centro". It sets estacionfruto, fruta, the 28-day
            // seed wait, the 1-day fruit wait and crecimientoMaximo 1, then calls
            // InicializaArbolFrutal before placing the tree.
            case 33:
                {

                    // estacionfruto takes 1, 2 or 3 across the tree cases, and this one uses 3.
                    // The number is passed on as is; this method does not interpret it.
                    estacionfruto = 3;
                    // fruta holds the item the tree yields. This case and cases 35, 38 and 40 take
                    // it from a field on VariablesGlobales. Later tree cases read it from
                    // ItemManager.database.items by a fixed index.
                    fruta = VariablesGlobales.manzana;
                    // Every tree case hard-codes 28 seed days. The var3 check after the switch can
                    // still replace it.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    // Every tree case sets 1 here, unlike the 0 written by crop cases.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    // Every tree case sets 1 here; among the crops only case 225 uses 1.
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_RedApple")) as GameObject;
                    // This runs after vegetal1 exists but while it still sits where Instantiate
                    // placed it, before the move to "Centro". estacionfruto, fruta and
                    // crecimientoMaximo are already assigned, so it sees this tree's values rather
                    // than the previous planting's.
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    // The integer overload of Random.Range excludes its upper bound, so the yaw is
                    // a whole number from 0 to 359 degrees. X and Z stay 0, so the tree is turned
                    // about its vertical axis and stays upright.
                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Apricot" tree case, with estacionfruto 1 and fruta from a VariablesGlobales
            // field. Otherwise it follows the tree pattern of case 33.
            case 35:
                {
                    // estacionfruto 1 is shared with cases 40 and 163.
                    estacionfruto = 1;
                    fruta = VariablesGlobales.albaricoque;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Apricot")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Orange" tree case with estacionfruto 2, the value most later trees also use.
            // fruta comes from VariablesGlobales.
            case 38:
                {
                    estacionfruto = 2;
                    fruta = VariablesGlobales.naranja;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Orange")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Plum" tree case with estacionfruto 1 and fruta from a VariablesGlobales field.
            // Placement and rotation follow case 33.
            case 40:
                {
                    estacionfruto = 1;
                    fruta = VariablesGlobales.ciruela;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Plum")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // Four "SM_Prop_Plant_Strawberry_01" instances at Pos1 to Pos4 with crecimientoMaximo
            // 2. This case does not write DIASNECESARIOSPARAMADURARSEMILLA.
            case 157:
                {
                    // Without a seed-day assignment, the global keeps the value from the last
                    // planting anywhere unless item 157 has var3 above 0. Example: a square
                    // planted with case 30 just before leaves 12 behind; with var3 0 that 12
                    // applies here too.
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("SM_Prop_Plant_Strawberry_01")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("SM_Prop_Plant_Strawberry_01")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("SM_Prop_Plant_Strawberry_01")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("SM_Prop_Plant_Strawberry_01")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Six "SM_Prop_Onion_01_L" instances at Pos1 to Pos6. Neither
            // DIASNECESARIOSPARAMADURARSEMILLA nor crecimientoMaximo is set, so var3 on item 158
            // and the square's earlier state decide both.
            case 158:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("SM_Prop_Onion_01_L")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Six "Garlic" instances at Pos1 to Pos6. Like case 158, it sets only the fruit days,
            // so the seed days come from var3 or the previous global value.
            case 159:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("Garlic")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "SM_Prop_Plant_Bush_01_Bean" instances at Pos1 to Pos4 with crecimientoMaximo
            // 2. The seed days depend on var3 of item 160.
            case 160:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("SM_Prop_Plant_Bush_01_Bean")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("SM_Prop_Plant_Bush_01_Bean")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("SM_Prop_Plant_Bush_01_Bean")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("SM_Prop_Plant_Bush_01_Bean")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // One "CoffeePlanta" at "Centro" with crecimientoMaximo 2. It is the only
            // single-instance crop that leaves DIASNECESARIOSPARAMADURARSEMILLA to var3 or the
            // prior value.
            case 161:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("CoffeePlanta")) as GameObject;
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();

                    break;
                }
            // "PassionFruitTree" tree case. fruta is read straight from the item database at a
            // fixed index rather than from a VariablesGlobales field. estacionfruto is 1.
            case 163:
                {
                    estacionfruto = 1;
                    // The index is a fixed position in ItemManager.database.items, separate from
                    // the seed id 163 used in the lookup after the switch.
                    fruta = ItemManager.database.items[170];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("PassionFruitTree")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Avocado" tree case with estacionfruto 2 and fruta read from the database at a
            // fixed index. Otherwise it follows the tree pattern.
            case 201:
                {
                    estacionfruto = 2;
                    fruta = ItemManager.database.items[250];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Avocado")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Banana" tree case with estacionfruto 2 and fruta from a fixed database index.
            // It calls InicializaArbolFrutal in the same place as the other trees.
            case 202:
                {
                    estacionfruto = 2;
                    fruta = ItemManager.database.items[248];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Banana")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // Six "Plant_Beet" instances at Pos1 to Pos6. Only the fruit days are written, so the
            // seed days and crecimientoMaximo carry over unless var3 on item 203 is positive.
            case 203:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("Plant_Beet")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Butternut" instances at Pos1 to Pos4 with crecimientoMaximo 2. The seed
            // days are left to var3 of item 204.
            case 204:
                {

                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Butternut")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Butternut")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Butternut")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Butternut")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Cabbage" instances at Pos1 to Pos4 with crecimientoMaximo 2, and no
            // hard-coded seed days.
            case 205:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Cabbage")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Cabbage")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Cabbage")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Cabbage")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Six "Plant_Celery" instances at Pos1 to Pos6. Like case 203, it writes only the
            // fruit days.
            case 206:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("Plant_Celery")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Chilipepper" instances at Pos1 to Pos4 with crecimientoMaximo 2. The
            // seed days come from var3 or stay as they were.
            case 207:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Chilipepper")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Chilipepper")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Chilipepper")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Chilipepper")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // "Tree_Coconut" tree case with estacionfruto 2 and fruta from a fixed database index.
            // It shares the 28-day and 1-day settings of every tree.
            case 208:
                {

                    estacionfruto = 2;
                    fruta = ItemManager.database.items[249];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Coconut")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // Four "Plant_Corn" instances at Pos1 to Pos4 with crecimientoMaximo 2, and the seed
            // days left to var3.
            case 209:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Corn")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Corn")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Corn")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Corn")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Delicata" instances at Pos1 to Pos4 with crecimientoMaximo 2. There is
            // no seed-day assignment.
            case 210:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Delicata")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Delicata")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Delicata")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Delicata")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Eggplant" instances at Pos1 to Pos4 with crecimientoMaximo 2. The seed
            // days depend on var3 of item 211.
            case 211:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Eggplant")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Eggplant")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Eggplant")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Eggplant")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // One "Plant_GreenPepper" at "Centro" with 5 seed days and crecimientoMaximo 2.
            // Because only one plant exists, vegetal2 to vegetal6 are not assigned.
            case 212:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 5;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_GreenPepper")) as GameObject;
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();

                    break;
                }

            // Four "Plant_Habanero" instances at Pos1 to Pos4 with crecimientoMaximo 2. No
            // hard-coded seed days.
            case 213:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Habanero")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Habanero")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Habanero")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Habanero")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Four "Plant_Jalapeno" instances at Pos1 to Pos4 with crecimientoMaximo 2. As with
            // the other chili cases, the seed days come from var3 or the prior global.
            case 214:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Jalapeno")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Jalapeno")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Jalapeno")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Jalapeno")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // "Tree_Kiwi" tree case with estacionfruto 2 and fruta from a fixed database index.
            // Placement and yaw rotation match the other trees.
            case 215:
                {
                    estacionfruto = 2;
                    fruta = ItemManager.database.items[253];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Kiwi")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Lemon" tree case with estacionfruto 2 and fruta from a fixed database index.
            case 216:
                {
                    estacionfruto = 2;
                    fruta = ItemManager.database.items[247];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Lemon")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // One "Plant_Melon" at "Centro" with 10 seed days and crecimientoMaximo 2, the same
            // settings as case 7 with a different prefab.
            case 217:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 10;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Melon")) as GameObject;
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();

                    break;
                }
            // Four "Plant_Pea" instances at Pos1 to Pos4 with crecimientoMaximo 2. No seed days
            // are set here.
            case 218:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Pea")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Pea")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Pea")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Pea")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // "Tree_Peach" tree case with estacionfruto 2 and fruta from a fixed database index.
            case 219:
                {

                    estacionfruto = 2;
                    fruta = ItemManager.database.items[251];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Peach")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // "Tree_Pear" tree case with estacionfruto 3, the value also used by cases 33 and 222.
            // fruta comes from a fixed database index.
            case 220:
                {
                    estacionfruto = 3;
                    fruta = ItemManager.database.items[246];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Pear")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // Four "Plant_Pineapple" instances at Pos1 to Pos4 with crecimientoMaximo 2, and the
            // seed days left to var3.
            case 221:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_Pineapple")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Pineapple")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Pineapple")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Pineapple")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // "Tree_Pomegranate" tree case with estacionfruto 3 and fruta from a fixed database
            // index.
            case 222:
                {
                    estacionfruto = 3;
                    fruta = ItemManager.database.items[252];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Pomegranate")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // One "Plant_RedPepper" at "Centro" with 5 seed days and crecimientoMaximo 2, matching
            // cases 212 and 227.
            case 223:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 5;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_RedPepper")) as GameObject;
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();

                    break;
                }
            // "Tree_Starfruit" tree case with estacionfruto 2 and fruta from a fixed database
            // index. It is the last tree case in the switch.
            case 224:
                {
                    estacionfruto = 2;
                    fruta = ItemManager.database.items[254];
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 28;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 1;
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Tree_Starfruit")) as GameObject;
                    InicializaArbolFrutal();
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

                    break;
                }
            // Four "Plant_Sunflower" instances at Pos1 to Pos4. It is the only crop case that sets
            // crecimientoMaximo to 1, the value the trees use.
            case 225:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    // Other crops that set this field use 2, so code comparing growth against
                    // crecimientoMaximo treats this crop like the trees in that respect.
                    crecimientoMaximo = 1;
                    vegetal1 = Instantiate(Resources.Load("Plant_Sunflower")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Sunflower")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Sunflower")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Sunflower")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // Six "Plant_Wheat" instances at Pos1 to Pos6. Only the fruit days are written; the
            // seed days and crecimientoMaximo carry over unless var3 of item 226 is positive.
            case 226:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    vegetal1 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos1");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal2 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos2");
                    vegetal2.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal2.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal3 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos3");
                    vegetal3.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal3.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal4 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos4");
                    vegetal4.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal4.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal5 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos5");
                    vegetal5.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal5.transform.rotation = DevuelveRotacionAleatoria();
                    vegetal6 = Instantiate(Resources.Load("Plant_Wheat")) as GameObject;
                    pos = transform.Find("Pos6");
                    vegetal6.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal6.transform.rotation = DevuelveRotacionAleatoria();
                    break;
                }
            // One "Plant_YellowPepper" at "Centro" with 5 seed days and crecimientoMaximo 2, the
            // last case.
            case 227:
                {
                    VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = 5;
                    VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0;
                    crecimientoMaximo = 2;
                    vegetal1 = Instantiate(Resources.Load("Plant_YellowPepper")) as GameObject;
                    pos = transform.Find("Centro");
                    vegetal1.transform.position = new Vector3(pos.position.x + UnityEngine.Random.Range(-distancia, distancia), pos.position.y, pos.position.z + UnityEngine.Random.Range(-distancia, distancia));

                    vegetal1.transform.rotation = DevuelveRotacionAleatoria();

                    break;
                }
        }
        // The seed id doubles as the index into the item database. This lookup runs for every
        // call, including ids no case matched. The uint is cast to int for indexing.
        InventoryItemBase item = ItemManager.database.items[(int)tipoSemilla];
        // Only a positive var3 overrides the seed days; 0 or a negative value keeps whatever the
        // case or an earlier planting left. Example: case 29 writes 6. If item 29's var3 is 9, the
        // final value is 9; if it is 0, the value stays 6. DIASNECESARIOSPARAMADURARFRUTO is never
        // touched here.
        if (item.var3 > 0)
        {
            // This runs after the switch, so var3 beats both hard-coded values like the trees' 28
            // and values left over from earlier plantings.
            VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA = item.var3;
        }
    }
}
