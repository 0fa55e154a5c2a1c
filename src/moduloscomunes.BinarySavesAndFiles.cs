using UnityEngine;
using System.IO;

public partial class moduloscomunes : MonoBehaviour
{
    static bool cursoractivado = false;
    static float positionzvehiculonuevo = 40.0f;



    /// <summary>
    /// Writes one henhouse save file. The reader must read these fields back in exactly this order
    /// and with the same types, because BinaryWriter stores no field names or markers.
    /// </summary>
    public static void SaveHENHOUSEBinary(GameObject objeto)
    {
        // This is only the starting capacity. The MemoryStream grows past 100 bytes as needed, so
        // larger saves still fit.
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        //PRIMER PASO: comprobamos que este programado en los vectorSetXXXX y vectorQuickGet del moduloscomunes.cs
        //SEGUNDO PASO: programar las lineas de "save" y "load" en todos los scripts que debe guardarse en Save (del objeto en cuestion)
        //TERCER PASO: programar las lineas para cargardatosfichero en el apartado CargaDatosFichero en mecasa
        //CUARTO PASO: cargar datos del fichero binario al objeto que toque
        //
        //copiar una linea para cada string o variable int/float que queramos guardar
        //PRIMERO coger el archivo correspondiente, por ejempo mecasa.cs
        //SEGUNDO buscar CargaDatosFichero: y en esa misma funcion buscar WriteCargarmecasaBinary:
        //TERCERO copiar las lineas usadas alli
        //CUARTO adaptar variables
        //QUINTO aseguraros que en esa parte del fichero esta el [2] por ejemplo
        //LO MISMO con SaveDatosFichero y WriteGuardarmecasaBinary:

        binaryWriter.Write("HENHOUSE");   //primer campo en fichero (que luego abrira en "CargaDatosFichero")
        // The shared name and transform block comes straight after the tag. Every object type
        // keeps this position, so a reader can handle it the same way after reading the tag.
        SaveNameandTransformBinary(objeto,binaryWriter);
        // BinaryWriter writes a string as a length prefix followed by UTF-8 bytes. Sign text of
        // any length, including empty text, reads back whole with ReadString.
        binaryWriter.Write(objeto.GetComponent<Cartel>().textocartel.text);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido);
        Debug.Log("Save henhouse "+objeto.name+" comederocontenido: "+objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
        // In this slot the henhouse stores HABITANTES, while the cat and dog houses store
        // INICIALMENTEenESCENARIO. The layouts match in position but differ in meaning here.
        binaryWriter.Write(objeto.GetComponent<Gallinero>().HABITANTES);
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        // Sixteen reserved fields follow: four "-" strings (2 bytes each), four ints (4 bytes
        // each), four floats (4 bytes each) and four bools (1 byte each), 44 bytes in all. A new
        // value can go into one of these slots without changing the file length, as long as the
        // reader's order stays the same.
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        // The file is written from the stream's own length, not from the buffer array, so only the
        // bytes actually written reach the disk.
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();
    }
        /// <summary>
        /// Writes one cat house save file. It reads the same Gallinero and Alimentador components
        /// as the henhouse, so the object must carry them.
        /// </summary>
        public static void SaveCATHOUSEBinary(GameObject objeto)
    {
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        binaryWriter.Write("CATHOUSE");   //primer campo en fichero 
        SaveNameandTransformBinary(objeto,binaryWriter);
        binaryWriter.Write(objeto.GetComponent<Cartel>().textocartel.text);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido);
        // For cat houses this slot holds INICIALMENTEenESCENARIO, not HABITANTES.
        binaryWriter.Write(objeto.GetComponent<Gallinero>().INICIALMENTEenESCENARIO);
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();
    }

    /// <summary>
    /// Writes one dog house save file. Its layout is the same as the cat house apart from the tag.
    /// </summary>
    public static void SaveDOGHOUSEBinary(GameObject objeto)
    {
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        binaryWriter.Write("DOGHOUSE");   //primer campo en fichero 
        SaveNameandTransformBinary(objeto,binaryWriter);
        binaryWriter.Write(objeto.GetComponent<Cartel>().textocartel.text);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido);
        binaryWriter.Write(objeto.GetComponent<Gallinero>().INICIALMENTEenESCENARIO);
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();
    }

    /// <summary>
    /// Writes one beehive save file. The data comes from a ColmenadeAbejasTrigger found on the
    /// object or on one of its children.
    /// </summary>
    public static void SaveBEEHIVEBinary(GameObject objeto)
    {
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        binaryWriter.Write("BEEHIVE");   //primer campo en fichero (que luego abrira en "CargaDatosFichero")
        SaveNameandTransformBinary(objeto,binaryWriter);
        // There is no sign text field here, so the beehive layout is shorter than the animal house
        // layout before the reserved slots begin.
        binaryWriter.Write(objeto.GetComponentInChildren<ColmenadeAbejasTrigger>().abejas);
        binaryWriter.Write(objeto.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion);
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();
    }

    /// <summary>
    /// Writes the global game state and the player's stats to a single file named after "CONFIG".
    /// That name becomes part of a file path, so it must not contain characters that are invalid in
    /// paths.
    /// </summary>
    public static void GuardaVariablesGlobalesBinary()
    {
        string nombreobjeto="CONFIG";    //vigilar no ponerle como nombre al inspector nada que ocupe caracteres de carpetas no validos como : o /
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+nombreobjeto);
        var binaryWriter = new BinaryWriter(stream);

        //copiar una linea para cada string o variable int/float que queramos guardar
        //
        binaryWriter.Write("CONFIG");   //primer campo en fichero
        Debug.Log("primer dato CONFIG");
        Debug.Log(System.DateTime.Now.ToString("dd"));
        Debug.Log(System.DateTime.Now.ToString("MM"));
        Debug.Log(System.DateTime.Now.ToString("yyyy"));
        Debug.Log(System.DateTime.Now.ToString("HH:mm"));
        // The real clock at save time is stored as four strings using the formats "dd", "MM",
        // "yyyy" and "HH:mm". These are separate from the in-game calendar fields that follow.
        binaryWriter.Write(System.DateTime.Now.ToString("dd"));
        binaryWriter.Write(System.DateTime.Now.ToString("MM"));
        binaryWriter.Write(System.DateTime.Now.ToString("yyyy"));
        binaryWriter.Write(System.DateTime.Now.ToString("HH:mm"));
        // The order from here down is the CONFIG file format. Inserting, removing or retyping any
        // field shifts every field after it for the reader.
        binaryWriter.Write(VariablesGlobales.DIAGAME);
        binaryWriter.Write(VariablesGlobales.HORAGAME);
        binaryWriter.Write(VariablesGlobales.MINUTOSGAME);
        binaryWriter.Write(VariablesGlobales.idobjeto);
        binaryWriter.Write(VariablesGlobales.HABITANTES);
        binaryWriter.Write(VariablesGlobales.YEARGAME);
        binaryWriter.Write(VariablesGlobales.DIASEMANAGAME);
        binaryWriter.Write(VariablesGlobales.DIAMESGAME);
        binaryWriter.Write(VariablesGlobales.ESTACIONGAME);
        binaryWriter.Write(VariablesGlobales.NUMEROMISIONACTIVA);
        binaryWriter.Write(VariablesGlobales.DIACARTAABIERTA);
        binaryWriter.Write(VariablesGlobales.DIACARTAACTUALIZADA);
        binaryWriter.Write(VariablesGlobales.NPCsCONOCIDOS);
        binaryWriter.Write(VariablesGlobales.idCARTA);
        binaryWriter.Write(VariablesGlobales.DINEROACUMULADO);
        binaryWriter.Write(VariablesGlobales.FARMNAME);
        binaryWriter.Write(VariablesGlobales.PLAYERNAME);
        binaryWriter.Write(VariablesGlobales.MOSTRADAINFO9);
        binaryWriter.Write(VariablesGlobales.RECIBIRCARTADEMARCUS);
        binaryWriter.Write(VariablesGlobales.ZONASDESCUBIERTAS);
        binaryWriter.Write(VariablesGlobales.OBJETOSCONSTRUIDOS);
        binaryWriter.Write(VariablesGlobales.RECIBIRCARTADEMICHAEL);
        Debug.Log("Guarda cartaobjetoperdidodemichael con valor "+VariablesGlobales.RECIBIRCARTADEMICHAEL);
        // The log line above this write prints OBJETOPERDIDO, but the value written here is
        // RECOMPENSAOBJETOSPERDIDOS.
        binaryWriter.Write(VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS);
        Debug.Log("Guarda recompensaobjetoperdidodemichael con valor "+VariablesGlobales.OBJETOPERDIDO);
        binaryWriter.Write(VariablesGlobales.OBJETOPERDIDO);
        binaryWriter.Write(VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS);
        binaryWriter.Write(VariablesGlobales.MOSTRADAINFO3);
        binaryWriter.Write(VariablesGlobales.EJEYINVERTIDO);
        binaryWriter.Write(VariablesGlobales.EJEXINVERTIDO);
        binaryWriter.Write(VariablesGlobales.GENERACARTAPORSCOOTER);
        binaryWriter.Write(VariablesGlobales.GENERACARTAPORDESMAYO);
        Debug.Log("Guarda cartapordesmayo con valor "+VariablesGlobales.GENERACARTAPORDESMAYO);
        binaryWriter.Write(VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA);
        binaryWriter.Write(VariablesGlobales.AMPLI);
        binaryWriter.Write(VariablesGlobales.MASCOTASADOPTADAS);

        //cargardatosplayer, copiado desde guardarplayer//////////////////////////////  IMPORTANTE!!  ////////////////////////////////////
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().HungerStat.currentValue);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ThirstStat.currentValue);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.currentValue);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentExperience);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex);
        binaryWriter.Write(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex);

        ////////////////////////////////////////////
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+nombreobjeto);
        GuardaFicheroSaveBinary(nombreobjeto,data,stream,saveDataSize);
        stream.Close();
    }

    /// <summary>
    /// Writes the player save file: transform, then gender and the customisation value, then the
    /// reserved slots.
    /// </summary>
    public static void SavePlayerBinary(GameObject objeto)
    {
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        //PRIMER PASO: comprobamos que este programado en los vectorSetXXXX y vectorQuickGet del moduloscomunes.cs
        //SEGUNDO PASO: programar las lineas de "save" y "load" en todos los scripts que debe guardarse en Save (del objeto en cuestion)
        //TERCER PASO: programar las lineas para cargardatosfichero en el apartado CargaDatosFichero en mecasa
        //CUARTO PASO: cargar datos del fichero binario al objeto que toque
        //
        //copiar una linea para cada string o variable int/float que queramos guardar
        //PRIMERO coger el archivo correspondiente, por ejempo mecasa.cs
        //SEGUNDO buscar CargaDatosFichero: y en esa misma funcion buscar WriteCargarmecasaBinary:
        //TERCERO copiar las lineas usadas alli
        //CUARTO adaptar variables
        //QUINTO aseguraros que en esa parte del fichero esta el [2] por ejemplo
        //LO MISMO con SaveDatosFichero y WriteGuardarmecasaBinary:

        binaryWriter.Write("PLAYER");   //primer campo en fichero (que luego abrira en "CargaDatosFichero")
        SaveNameandTransformBinary(objeto,binaryWriter);
        //copiar una linea para cada string o variable int/float que queramos guardar
        binaryWriter.Write(VariablesGlobales.ERESHOMBRE);
        binaryWriter.Write(VariablesGlobales.PERSONALIZACIONJUGADOR);
        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();
    }

    /// <summary>
    /// Writes one chest save file and then commits its temporary item collection.
    /// </summary>
    public static void SaveChestBinary(GameObject objeto)
    {
        int saveDataSize = 100;
        MemoryStream stream = new MemoryStream(saveDataSize);    //optimización para no crear memoria más de las justas

        Debug.Log("intenta guardar fichero binario: "+objeto.name);
        var binaryWriter = new BinaryWriter(stream);

        //guardamos datos en el array en binario
        //
        //PRIMER PASO: comprobamos que este programado en los vectorSetXXXX y vectorQuickGet del moduloscomunes.cs
        //SEGUNDO PASO: programar las lineas de "save" y "load" en todos los scripts que debe guardarse en Save (del objeto en cuestion)
        //TERCER PASO: programar las lineas para cargardatosfichero en el apartado CargaDatosFichero en mecasa
        //CUARTO PASO: cargar datos del fichero binario al objeto que toque
        //
        //copiar una linea para cada string o variable int/float que queramos guardar
        //PRIMERO coger el archivo correspondiente, por ejempo mecasa.cs
        //SEGUNDO buscar CargaDatosFichero: y en esa misma funcion buscar WriteCargarmecasaBinary:
        //TERCERO copiar las lineas usadas alli
        //CUARTO adaptar variables
        //QUINTO aseguraros que en esa parte del fichero esta el [2] por ejemplo
        //LO MISMO con SaveDatosFichero y WriteGuardarmecasaBinary:

        binaryWriter.Write("CHEST");   //primer campo en fichero (que luego abrira en "CargaDatosFichero")
        SaveNameandTransformBinary(objeto,binaryWriter);
        //copiar una linea para cada string o variable int/float que queramos guardar
        binaryWriter.Write("#"+ColorUtility.ToHtmlStringRGBA(objeto.GetComponent<ColoreaObjeto>().colorcito));

        //de momento dejo campos extra para guardar datos de futuro
        string valorstring="-";
        int valorint=0;
        float valorfloat=0.0f;
        bool valorbool=false;
        // For chests the first reserved string slot carries the sign text from a child Cartel, or
        // an empty string when there is none.
        string valortexto="";
        if(objeto.GetComponentInChildren<Cartel>()!=null){
            valortexto=objeto.GetComponentInChildren<Cartel>().textocartel.text;
        }
        binaryWriter.Write(valortexto);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorstring);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorint);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorfloat);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
        binaryWriter.Write(valorbool);
    
        byte[] data = stream.GetBuffer();
        Debug.Log("guardado fichero binario: "+objeto.name);
        GuardaFicheroSaveBinary(objeto.name,data,stream,saveDataSize);
        stream.Close();

        //se copia C1ColeccionChestTemporal a C1ColeccionChest, para que los fantasmas se extingan y la partida se guarde limpia
        CopiaColeccionChestTemporalaColeccionChest(objeto.name);
        
        Debug.Log("guardado Chest "+objeto.name);
    }

    ///////////////////////////////SAVE BINARY//////////////////////////////////////

        public static void GuardaFicheroSaveBinary(string nombreobjeto, byte[] data,MemoryStream stream,int saveDataSize=100)
    {
        string numpartidastring="";
        // Slot numbers are padded to two digits so names match what the existence check expects.
        // For example, slot 7 gives "07-HENHOUSEbinary" and slot 12 gives "12-HENHOUSEbinary". A
        // slot of 100 or more would give three digits.
        if(VariablesGlobales.IDPARTIDA<10){
            numpartidastring="0"+VariablesGlobales.IDPARTIDA.ToString();  //ponemos nombre de ficheros de dos digitos, y no falle al comprobar si esta en fichero en VariablesGlobales fnyglobales.cs
        }
        else{
           numpartidastring=VariablesGlobales.IDPARTIDA.ToString();
        }
        // The file name comes from the object's name, so two objects with the same name in the
        // same slot overwrite each other's file.
        string nombreficherobinary=numpartidastring+"-"+nombreobjeto+"binary";

        Debug.Log("guardará en fichero: "+nombreficherobinary);

        ////////////////////PARA ELEGIR UBICACIÓN DE FICHERO///////////////////
       
        string path = pathForDocumentsFile(nombreficherobinary);  //AQUI SE HACE LO DE Application.dataPath y tal
        Debug.Log("path: "+path);
        // FileMode.Create truncates an existing file. Each save therefore replaces the previous
        // one completely rather than appending to it.
        FileStream file = new FileStream(path,FileMode.Create,FileAccess.Write);
        stream.WriteTo(file);
        file.Close();
    }


    ///--------------------------FICHERO SAVE-----------------------/////

    //guarda los datos de una array de strings en texto en un archivo precondigurado: nombre, y si no existe lo crea
    //el archivo ira con nombre de partida solo, y datos varios:
    //en el nombre del archivo guardara el numero de partida
    public static void GuardaFicheroSave(string nombreobjeto)
    {
        string stringfinal="";
        string numpartidastring="";
        if(VariablesGlobales.IDPARTIDA<10){
            numpartidastring="0"+VariablesGlobales.IDPARTIDA.ToString();  //ponemos nombre de ficheros de dos digitos, y no falle al comprobar si esta en fichero en VariablesGlobales fnyglobales.cs
        }
        else{
           numpartidastring=VariablesGlobales.IDPARTIDA.ToString();
        }
        string nombreficherodetexto=numpartidastring+"-"+nombreobjeto+".txt";

        // Every field ends with "\n", and WriteLine then adds one more line break. Two fields "a"
        // and "b" give "a\nb\n\n" on disk.
        for(int i=0;i<VariablesGlobales.camposmaximosficherosave;i++){
            stringfinal=stringfinal + VariablesGlobales.datosficherosave[i].ToString()+"\n";
        }

        EscribeStringTexto(nombreficherodetexto,stringfinal);
        

        Debug.Log(nombreficherodetexto+": " + stringfinal);
    }


    /// <summary>
    /// Writes str as plain text, replacing any existing file of that name.
    /// </summary>
    public static void EscribeStringTexto(string filename,string str)
    {
        string path = pathForDocumentsFile(filename);
        Debug.Log(path);
        FileStream file = new FileStream(path,FileMode.Create,FileAccess.Write);
        StreamWriter sw = new StreamWriter(file);

        sw.WriteLine(str);

        sw.Close();
        file.Close();
    }

    /// <summary>
    /// The file holds the string twice: first length-prefixed by BinaryWriter, then as plain text.
    /// The Flush is needed so the prefixed copy lands before the StreamWriter's bytes.
    /// CargaStringTextoBinary reads only the prefixed copy.
    /// </summary>
    public static void EscribeStringTextoBinary(string filename,string str)
    {
        string path = pathForDocumentsFile(filename);
        Debug.Log(path);
        FileStream file = new FileStream(path,FileMode.Create,FileAccess.Write);
        BinaryWriter formato = new BinaryWriter(file);
        formato.Write(str);
        formato.Flush();
        StreamWriter sw = new StreamWriter(file);

        sw.WriteLine(str);

        sw.Close();
        file.Close();
    }




    //lee stringfromfile
    public static bool CargaStringTexto(string filename)
    {
        string path = pathForDocumentsFile(filename);

        if(File.Exists(path))
        {
            FileStream file = new FileStream(path,FileMode.Open,FileAccess.Read);
            StreamReader sr = new StreamReader(file);
            
            VariablesGlobales.stringFromfile="";
            string allTextString = null;
            string lineatexto = null;
            int lineaactual=0;
            while((lineatexto = sr.ReadLine()) != null){  //lee cada linea del fichero
                // Every line gets its "\n" back, including the last one. For example, "a\nb\n\n"
                // on disk is read as the lines "a", "b", "", and rebuilt as "a\nb\n\n".
                allTextString += lineatexto + "\n";
                lineaactual++;
            }
            VariablesGlobales.stringFromfile=allTextString;

            sr.Close();
            file.Close();

            VariablesGlobales.linesFromfileUNALINEA=allTextString;   //linea largarutatodo
            // Because of that trailing "\n", Split adds one extra empty entry at the end.
            // "a\nb\n\n" becomes ["a","b","",""], so entry i still matches field i as written by
            // GuardaFicheroSave.
            VariablesGlobales.linesFromfile=allTextString.Split("\n"[0]); 

            return true;
        
        }
        return false;

    }

    
        /// <summary>
        /// Reads only the first length-prefixed string in the file, then splits it into lines the
        /// same way CargaStringTexto does.
        /// </summary>
        public static bool CargaStringTextoBinary(string filename)
    {
        string path = pathForDocumentsFile(filename);

        if(File.Exists(path))
        {
            FileStream file = new FileStream(path,FileMode.Open,FileAccess.Read);
            BinaryReader formato = new BinaryReader(file);
            // ReadString expects the BinaryWriter length prefix at the very start of the file. It
            // suits files from EscribeStringTextoBinary, not the files written by the
            // Save...Binary methods.
            StringReader sr = new StringReader(formato.ReadString());
            
            VariablesGlobales.stringFromfile="";
            string allTextString = null;
            string lineatexto = null;
            int lineaactual=0;
            while((lineatexto = sr.ReadLine()) != null){  //lee cada linea del fichero
                allTextString += lineatexto + "\n";
                lineaactual++;
            }
            VariablesGlobales.stringFromfile=allTextString;

            sr.Close();
            file.Close();

            VariablesGlobales.linesFromfileUNALINEA=allTextString;   //linea largarutatodo
            VariablesGlobales.linesFromfile=allTextString.Split("\n"[0]); 

            return true;
        
        }
        return false;

    }


    /// <summary>
    /// Returns the full path for filename inside the save folder under Application.dataPath,
    /// creating that folder first if it does not exist. It also refreshes PATHMASTER on every call.
    /// </summary>
    public static string pathForDocumentsFile(string filename)  //el tipo de function es el type que devolvemos (es como returnear)
    {

        
        //definimos variables      
        VariablesGlobales.PATHMASTER=Application.dataPath;
        string fichero="";
        fichero =VariablesGlobales.PATHMASTER+"/Resources/save/";
        if(!Directory.Exists(fichero)){
                    Directory.CreateDirectory(fichero);
        }
     
        // This cuts off the trailing slash, so ".../Resources/save/" becomes ".../Resources/save",
        // and Path.Combine then adds the separator itself.
        fichero=fichero.Substring(0,fichero.LastIndexOf('/'));
            return System.IO.Path.Combine(fichero, filename);
    }

}
