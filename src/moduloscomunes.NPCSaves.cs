using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Audio;

public partial class moduloscomunes : MonoBehaviour
{
	/// <summary>
	/// Unlocks every level from 1 up to the current level index of each skill, so an index of 3
	/// calls the unlock with 1, 2 and 3. An index of 0 unlocks nothing.
	/// </summary>
	public static void LoadRecetasAprendidas()
	{
		Debug.Log("inicio de proceso de carga de recetas aprendidas");
		// The skill stats must already hold the loaded level indices before this runs, or only the
		// defaults are unlocked.
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaFarming(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaGathering(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaWoodcutting(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaMining(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaRecycling(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaFishing(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaCrafting(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaCooking(i+1);
			}
		}
		if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex>0)
		{
			for(int i=0;i< VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex;i++)
			{
				VariablesGlobales.VENTANASKILLSDIA.GetComponent<ActualizaMenuResumenSkillsDia>().DesbloqueaMerchanting(i+1);
			}
		}
		Debug.Log("recetas aprendidas cargadas");
	}


	// coroutine que borra, tras un segundo de espera, el fichero indicado por su ruta completa
	private static IEnumerator BorraFicheroFullName(string fichero)
	{
		// Waits one second before deleting, so the delete runs on a later frame than the caller.
		yield return new WaitForSeconds(1f);
		Debug.Log ("intenta borrar fichero " + fichero);
		File.Delete(fichero);
		Debug.Log ("fichero borrado");
	}
	// function que borra un fichero según el nombre del path indicado
	public static bool BorraFichero(string fichero)
	{
		// The name is resolved against the documents folder, so callers pass only a file name and
		// not a full path.
		string ficheroamodificar=pathForDocumentsFile(fichero);
		Debug.Log (ficheroamodificar);
		// verifica que exista el fichero antes de borrarlo
		if (File.Exists (ficheroamodificar)) {
			System.IO.File.Delete (ficheroamodificar);
			Debug.Log ("fichero borrado " + ficheroamodificar);
			// retorna true si se borra el fichero
			return true;
		} else {
			// retorna false si no se borra el fichero
			return false;
		}
	}

	// proceso de guardado de los idDIALOGOENCURSO de los NPC en un binario
	public static void GuardaMatrizNPCidDialogosBinary()
	{
		// construye los path para el fichero (ampliando el nombre de los ficheros de guardado con el resumen de la partida y su número)
		string idpartida="";
		// Pads the slot number to two digits so names sort and match, for example slot 7 gives
		// "07" and slot 12 gives "12".
		if(VariablesGlobales.IDPARTIDA<10)
		{
			idpartida= ("0") + (VariablesGlobales.IDPARTIDA).ToString();
		}
		else
		{
			idpartida=(VariablesGlobales.IDPARTIDA).ToString();
		}
		string ficherobinary=idpartida+"-"+"NOSREPONDIAGbinary";
		string ficherobinaryActual="NOSREPONDIAG";

		// borra el fichero antes de volver a escribir en él para evitar superescritura
		BorraFichero(ficherobinaryActual);
		Debug.Log ("borrado de fichero "+ficherobinary);

		Debug.Log("intenta guardar fichero binario: "+ficherobinaryActual);
		byte[] buffer; // guardará el resumen de los datos de los campos guardados

		// configura la lectura/escritura del fichero binario
		int initialCapacity =100;
		MemoryStream memStream =new MemoryStream(initialCapacity);

		// procesa la lectura/escritura del fichero mediante la clase BinaryWriter
		using ( BinaryWriter binWriter = new BinaryWriter( memStream ) )
		{
			// escribe el contenido de los datos en el resumen de datos a guardar
			binWriter.Write("NOSREPONDIAG");
			for(int MATRIX=0;MATRIX<VariablesGlobales.MAXIMONPCS;MATRIX++)
			{
				if(VariablesGlobales.NPCs[MATRIX]!=null)
				{
					// añade los datos del nombre y el dialogo en curso de cada NPC
					binWriter.Write(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).nombre);

					binWriter.Write(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).idDIALOGOENCURSO);
					
				}
				else
				{
					// An empty slot still writes a name and an int, keeping the same
					// string-then-int layout as a real NPC.
					binWriter.Write("---");
					binWriter.Write((0));
					
				}
			}
			// GetBuffer returns the stream's whole internal array, which can be longer than the
			// bytes actually written. The stream is passed along too, so its Length is still
			// available.
			buffer=memStream.GetBuffer();
			Debug.Log("guardado fichero binario: "+ficherobinaryActual);
			GuardaFicheroSaveBinary(ficherobinaryActual,buffer,memStream,initialCapacity);
			memStream.Close();
		}
	}

	// proceso de guardado de los idDIALOGOENCURSO de los NPC
	public static void GuardaMatrizNPCidDialogos()
	{
		ReiniciaMatrizSave ();

		// variable en la que se guarda el resumen de datos de los NPC
		string valoressave="";
		// construye los path para el fichero (ampliando el nombre de los ficheros de guardado con el resumen de la partida y su número)
		string fichero="";
		string idpartida="";
		if(VariablesGlobales.IDPARTIDA<10)
		{
			idpartida= ("0") + (VariablesGlobales.IDPARTIDA).ToString();
		}
		else
		{
			idpartida=(VariablesGlobales.IDPARTIDA).ToString();
		}
		fichero=idpartida+"-"+"NOSREPONDIAG"+".txt";

		// borramos el antiguo fichero antes de llenarlo de nuevo con los datos actuales
		BorraFichero(fichero);

		// carga en las líneas los datos del resumen de partida para guardar al fichero
		VariablesGlobales.datosficherosave [0] = "NOSREPONDIAG";
		// The index advances by 2 for every slot, even an empty one, so NPC k always sits at lines
		// 2k+1 and 2k+2. An empty slot keeps whatever the reset matrix holds there.
		int j=0;
		for(int MATRIX=0;MATRIX<VariablesGlobales.MAXIMONPCS;MATRIX++)
		{
			if((VariablesGlobales.NPCs[MATRIX])!=null)
			{
				VariablesGlobales.datosficherosave [j+1] = ((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).nombre;
				VariablesGlobales.datosficherosave [j+2] = ((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).idDIALOGOENCURSO.ToString();
			}
			// incrementa el indice de datos en cada NPC
			j=j+2;
		}

		// construye el texto a guardar con una línea por campo
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) {
			valoressave = valoressave + ((VariablesGlobales.datosficherosave [i])).ToString () + "\n";
		}
		EscribeStringTexto (fichero,valoressave);
		Debug.Log (fichero + ": " + valoressave);
	}

	// coroutine que carga con un delay la lectura de fichero de id dialogos de NPC
	private static IEnumerator CoroutineLoadNPCsidDialogos(string fichero)
	{
		yield return new WaitForSeconds(1f);
		LoadNPCsidDialogos(fichero);
	}

	public static void LoadNPCsidDialogos(string fichero)
	{
		// A static method cannot start a coroutine itself, so it runs on the moduloscomunes
		// component of THISMODULOSCOMUNES.
		THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadNPCidDialogosenumerator(fichero));
	}

	public static IEnumerator LoadNPCidDialogosenumerator(string fichero)
	{
		// Waits three seconds before reading, which leaves time for the NPCs to be registered in
		// VariablesGlobales.NPCs.
		yield return new WaitForSeconds(3f);
		// llama a la carga de los datos del archivo de dialogos de NPC
		int i;
		int j;
		// If the file cannot be loaded, the matrix is not refreshed, and whatever datosficherosave
		// already holds gets applied.
		if (CargaString (fichero)) {
			// copia las líneas del fichero a la matriz de datos guardados
			for (j = 0; j < VariablesGlobales.camposmaximosficherosave-1; j++) {
				VariablesGlobales.datosficherosave[j]=VariablesGlobales.linesFromfile[j];
			}
		}
		// actualiza el dialogo en curso de cada NPC con los datos del fichero
		i=2;
		// Steps 2 lines per NPC to match the save layout. MATRIX+1 is the name and MATRIX+2 is the
		// dialogue id.
		for (int MATRIX = 0; MATRIX < VariablesGlobales.camposmaximosficherosavetodaslaspartidas-i; MATRIX=MATRIX+i) {
			Debug.Log("cargado NPC "+MATRIX);

			// salta las líneas vacías por no existencia del NPC
			if(VariablesGlobales.datosficherosave[MATRIX+1]!="")
			{
				// guarda el nombre del NPC y su dialogo en curso en las variables tmp
				string pahtname=VariablesGlobales.datosficherosave[MATRIX+1];
				string pathidDiag=VariablesGlobales.datosficherosave[MATRIX+2];

				// refiere el objeto NPC en cuestión en su posición de la matriz por su nombre
				NPC mNPC=DevuelveNPCpornombre(pahtname);
				// Saved names with no matching NPC in the scene are skipped quietly.
				if(mNPC!=null)
				{
					// actualiza los datos según el archivo de guardado
					Debug.Log("Asigna dialogo a "+pahtname+": "+pathidDiag); 
					// int.Parse throws on a non-numeric line, which would stop the coroutine
					// partway through.
					mNPC.idDIALOGOENCURSO=int.Parse(pathidDiag);
				}
			}
		}

		Debug.Log ("sale de cargado indice dialogos NPC");
	}

	// proceso de guardado de los datos de la matriz de datos de los NPC en un archivo binario
	public static void GuardaMatrizNPCBinary()
	{
		ReiniciaMatrizSave ();

		// construye los path para el fichero (ampliando el nombre de los ficheros de guardado con el resumen de la partida y su número)
		string idpartida="";
		if(VariablesGlobales.IDPARTIDA<10)
		{
			idpartida= ("0") + (VariablesGlobales.IDPARTIDA).ToString();
		}
		else
		{
			idpartida=(VariablesGlobales.IDPARTIDA).ToString();
		}
		string ficherobinaryActual="NOSREPON";

		string ficherobinary=idpartida+"-"+"NOSREPONbinary";
		// borramos el antiguo fichero antes de llenarlo de nuevo con los datos actuales
		Debug.Log ("Borra fichero antes de guardar: "+ficherobinary);
		// Only the slot-numbered binary name is deleted here before the write.
		BorraFichero(ficherobinary);
		Debug.Log("intenta guardar fichero binario: "+ficherobinaryActual);
		byte[] buffer; // guardará el resumen de los datos de los campos guardados
		// configura la lectura/escritura del fichero binario
		int initialCapacity =100;
		MemoryStream memStream =new MemoryStream(initialCapacity);
		// procesa la lectura/escritura del fichero mediante la clase BinaryWriter
		using ( BinaryWriter binWriter = new BinaryWriter( memStream ) )
		{
			// escribe el contenido de los datos en el resumen de datos a guardar
			binWriter.Write("NOSREPON");
			for(int MATRIX=0;MATRIX<VariablesGlobales.MAXIMONPCS;MATRIX++)
			{
				if(VariablesGlobales.NPCs[MATRIX]!=null)
				{
					// añade los datos del nombre y la afinidad de cada NPC
					binWriter.Write(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).nombre);
					binWriter.Write(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).afinidad);
					if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).conocido)
					{
						binWriter.Write(("1"));
					}
					else
					{
						binWriter.Write(("0"));
					}
					// une en una sola cadena el dia del ultimo regalo (rellenado a 4 cifras) y los dos regalos semanales
					string diaultimoregalonpc=((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).diaultimoregalo.ToString();
					int diaultimoregalofilllenght=diaultimoregalonpc.Length;
					switch(diaultimoregalofilllenght)
					{
					// int.ToString always yields at least one digit, so this branch only covers a
					// string with no characters.
					case 0: // sin dato, toma el día actual de juego
						diaultimoregalonpc=VariablesGlobales.DIAGAME.ToString();
						break;
					// Left-pads the day to four digits so the loader can cut it with
					// Substring(0,4). For example, day 12 with only the first weekly gift gives
					// "0012" + "1" + "0" = "001210".
					case 1:
						diaultimoregalonpc="000"+diaultimoregalonpc;
						break;
					case 2:
						diaultimoregalonpc="00"+diaultimoregalonpc;
						break;
					case 3:
						diaultimoregalonpc="0"+diaultimoregalonpc;
						break;
					}
					// construye la cadena con los valores de los regalos semanales
					string regalosemanal1string="0";
					if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).regalosemanal1)
					{
						regalosemanal1string="1";
					}
					string regalosemanal2string="0";
					if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).regalosemanal2)
					{
						regalosemanal2string="1";
					}

					binWriter.Write((diaultimoregalonpc+regalosemanal1string+regalosemanal2string));

					NPC objetoguardar=((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>());
					string itemsregalosnpc="";
					// Each of the five item lists ends with '_', for example "a_b_c_d_e_". The
					// loader depends on that trailing separator to close every field.
					itemsregalosnpc=objetoguardar.ITEMSqueleencantan+"_"+objetoguardar.ITEMSquetegustan+"_"+objetoguardar.ITEMSquenolegustan+"_"+objetoguardar.ITEMSqueodias+"_"+objetoguardar.ITEMSotros+"_";

					binWriter.Write(itemsregalosnpc);
					Debug.Log("datos de regalos "+itemsregalosnpc+" datos en leencantan "+objetoguardar.ITEMSqueleencantan);
	
					Debug.Log("guardado : "+(VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>().nombre+" con afinidad "+(VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>().afinidad);
				}
				else
				{
					// An empty slot writes a string, a float and three strings, keeping the same
					// five-field shape as a real NPC.
					binWriter.Write("---");
					binWriter.Write((0f));
					binWriter.Write("---");
					binWriter.Write("---");
					binWriter.Write("---");
				}
			}
			buffer=memStream.GetBuffer();
			Debug.Log("guardado fichero binario: "+ficherobinaryActual);
			GuardaFicheroSaveBinary(ficherobinaryActual,buffer,memStream,initialCapacity);
			memStream.Close();
		}
	}

	// proceso de guardado de los datos de la matriz de datos de los NPC
	public static void GuardaMatrizNPC()
	{
		ReiniciaMatrizSave ();

		// variable en la que se guarda el resumen de datos de los NPC
		string valoressave="";
		// construye los path para el fichero (ampliando el nombre de los ficheros de guardado con el resumen de la partida y su número)
		string fichero="";
		string idpartida="";
		if(VariablesGlobales.IDPARTIDA<10)
		{
			idpartida= ("0") + (VariablesGlobales.IDPARTIDA).ToString();
		}
		else
		{
			idpartida=(VariablesGlobales.IDPARTIDA).ToString();
		}
		fichero=idpartida+"-"+"NOSREPON"+".txt";

		// borramos el antiguo fichero antes de llenarlo de nuevo con los datos actuales
		BorraFichero(fichero);

		// carga en las líneas los datos del resumen de partida para guardar al fichero
		VariablesGlobales.datosficherosave [0] = "NOSREPON";
		// Advances by 5 for every slot, so NPC k always occupies lines 5k+1 through 5k+5.
		int j=0;
		for(int MATRIX=0;MATRIX<VariablesGlobales.MAXIMONPCS;MATRIX++)
		{
			if((VariablesGlobales.NPCs[MATRIX])!=null)
			{
				VariablesGlobales.datosficherosave [j+1] = (((VariablesGlobales.NPCs [MATRIX]).GetComponent<NPC> ()).nombre);
				VariablesGlobales.datosficherosave [j+2] = (((VariablesGlobales.NPCs [MATRIX]).GetComponent<NPC> ()).afinidad).ToString ();
				if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).conocido)
				{
					VariablesGlobales.datosficherosave [j+3] = "1";
				}
				else
				{
					VariablesGlobales.datosficherosave [j+3] = "0";
				}
				// une en una sola cadena el dia del ultimo regalo (rellenado a 4 cifras) y los dos regalos semanales
				string diaultimoregalonpc=((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).diaultimoregalo.ToString();
				int diaultimoregalofilllenght=diaultimoregalonpc.Length;
				switch(diaultimoregalofilllenght)
				{
				case 0: // sin dato, toma el día actual de juego
					diaultimoregalonpc=VariablesGlobales.DIAGAME.ToString();
					break;
				case 1:
					diaultimoregalonpc="000"+diaultimoregalonpc;
					break;
				case 2:
					diaultimoregalonpc="00"+diaultimoregalonpc;
					break;
				case 3:
					diaultimoregalonpc="0"+diaultimoregalonpc;
					break;
				}
				// construye la cadena con los valores de los regalos semanales
				string regalosemanal1string="0";
				if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).regalosemanal1)
				{
					regalosemanal1string="1";
				}
				string regalosemanal2string="0";
				if(((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>()).regalosemanal2)
				{
					regalosemanal2string="1";
				}

				// The field is four day digits followed by two flag digits. The loader reads
				// positions 0-3, 4 and 5.
				VariablesGlobales.datosficherosave [j+4] = (diaultimoregalonpc+regalosemanal1string+regalosemanal2string);

				NPC objetoguardar=((VariablesGlobales.NPCs[MATRIX]).GetComponent<NPC>());
				string itemsregalosnpc="";
				itemsregalosnpc=objetoguardar.ITEMSqueleencantan+"_"+objetoguardar.ITEMSquetegustan+"_"+objetoguardar.ITEMSquenolegustan+"_"+objetoguardar.ITEMSqueodias+"_"+objetoguardar.ITEMSotros+"_";

				VariablesGlobales.datosficherosave [j+5] = (itemsregalosnpc);
				Debug.Log("datos de regalos "+itemsregalosnpc+" datos en leencantan "+objetoguardar.ITEMSqueleencantan);
			
			}
			// incrementa el indice de datos en cada NPC
			j=j+5;
		}

		// construye el texto a guardar con una línea por campo
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) {
			valoressave = valoressave + ((VariablesGlobales.datosficherosave [i])).ToString () + "\n";
		}
		EscribeStringTexto (fichero,valoressave);
		Debug.Log (fichero + ": " + valoressave);
	}

	// coroutine que carga con un delay la lectura de fichero de afinidad de NPC
	private static IEnumerator CoroutineLoadNPCs(string fichero)
	{
		// The delay defers the call to a later frame.
		yield return new WaitForSeconds(.01f);
		LoadNPCs(fichero);
	}

	public static void LoadNPCs(string fichero)
	{
		THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadNPCenumerator(fichero));
	}

	public static IEnumerator LoadNPCenumerator(string fichero)
	{
		// Waits one second so the NPC array is filled before names are matched.
		yield return new WaitForSeconds(1f);
		// llama a la carga de los datos del archivo de afinidades de NPC
		int t,i;
		int j;
		if (CargaString (fichero)) {
			// copia las líneas del fichero a la matriz de datos guardados
			for (j = 0; j < VariablesGlobales.camposmaximosficherosave-1; j++) {
				VariablesGlobales.datosficherosave[j]=VariablesGlobales.linesFromfile[j];
			}
		}
		// actualiza los datos del fichero a los de las variables globales
		// actualiza los datos de las afinidades, conocidos y regalos semanales para cada NPC
		t=5;
		// Steps 5 lines per record to match GuardaMatrizNPC. The record's name is at MATRIX+1, the
		// first line after the header offset.
		for (int MATRIX = 0; MATRIX < VariablesGlobales.camposmaximosficherosavetodaslaspartidas; MATRIX=MATRIX+t) {
			// salta las líneas vacías por no existencia del NPC
			if(VariablesGlobales.datosficherosave[MATRIX+1]!="")
			{
				Debug.Log("cargado NPC "+VariablesGlobales.datosficherosave[MATRIX+1]+" a: "+MATRIX);

				// busca el NPC en la lista de activos
				for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
				{
					if((VariablesGlobales.NPCs[i])!=null)
					{
						Debug.Log("cargado NPC detecta a "+(VariablesGlobales.NPCs[i]).GetComponent<NPC>().nombre);
						// detecta por coincidencia del nombre a cada NPC
						if(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre==VariablesGlobales.datosficherosave[MATRIX+1])
						{
							// carga los datos de la afinidad de cada NPC
							Debug.Log("cargado NPC afinidad "+VariablesGlobales.datosficherosave[MATRIX+2]);
						
							// asigna la afinidad
							((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad=FloatParseConComa(VariablesGlobales.datosficherosave[MATRIX+2]);
							// corrige si hubiera algún caso extraño
							if(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad<0)
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad=0;
								Debug.Log("corregida afinidad NPC menor a 0: "+((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre);
							}
							if(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad>1)
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad=1;
								Debug.Log("corregida afinidad NPC mayor a 1: "+((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre);
							}
						
							Debug.Log("cargado NPC "+((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre+" afinidad "+((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad);
							// carga los datos de si es conocido el NPC
							if(VariablesGlobales.datosficherosave[MATRIX+3]=="1")
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).conocido=true;
							}
							else
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).conocido=false;
							}
							// carga los datos de regalos semanales
							string diaultimoregalofichero=VariablesGlobales.datosficherosave[MATRIX+4].Substring(0,4);
							string regalosemanal1fichero=VariablesGlobales.datosficherosave[MATRIX+4].Substring(4,1);
							string regalosemanal2fichero=VariablesGlobales.datosficherosave[MATRIX+4].Substring(5,1);
							Debug.Log("diaultimoregalo: "+diaultimoregalofichero);
							Debug.Log("regalosemana1: "+regalosemanal1fichero+" - regalosemana2: "+regalosemanal2fichero);

							((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).diaultimoregalo=int.Parse(diaultimoregalofichero);
							((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).regalosemanal1=false;
							if(regalosemanal1fichero=="1")
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).regalosemanal1=true;
							}
							((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).regalosemanal2=false;
							if(regalosemanal2fichero=="1")
							{
								((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).regalosemanal2=true;
							}

							// extrae los términos indicados en la cadena de datos de cada NPC en datosficherosave
							string textoobtenidonpc=VariablesGlobales.datosficherosave[MATRIX+5];
							DivideitemsRegaladosaNPC(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()),textoobtenidonpc);

							// si el NPC es conocido
							if(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).conocido)
							{
							
								Debug.Log("NPC conocido: "+((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre);
								// el nivel del NPC es su afinidad (de 0 a 1) escalada a 10 niveles
								int nivelNPC=(int)Math.Floor((((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad)*10f);
								Debug.Log("nivel actual NPC"+nivelNPC+" - Afinidad (de 0 a 1): "+ ((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).afinidad);
								// desbloquea las recetas
								for(int j2=0;j2<nivelNPC;j2++)
								{
									CompruebaDesbloqueodeRecetasNPC(((VariablesGlobales.NPCs[i]).GetComponent<NPC>()).nombre,j2+1);
								}
							}
							// Stops searching once the named NPC has been updated.
							break;
						}
					}
				}
			}
		}
		Debug.Log ("sale de cargado NPC");
	}

	// subrutina que divide los datos de regalos de item de 5 ganados por un NPC en su respectiva cadena en el script NPC
	public static void DivideitemsRegaladosaNPC(NPC minpc, string texto)
	{
		int indexcadena=0; // servirá para conocer la posición de la cadena que hay que subdividir
		int i=0;
		int len=texto.Length;

		while (i < len) {
			bool encorchete=false;
			string auxtexto=null;
			// Collects characters up to the next '_'. The separator itself is consumed and is not
			// kept in the field.
			while (!encorchete) {
				char[] charsdesubdivision = new char[] {
					'_'
				};
				// el campo termina al encontrar el separador '_'
				if (texto [i] == charsdesubdivision [0]) {
					encorchete=true;
				} else {
					auxtexto=auxtexto+(texto [i]).ToString();
				}
				i++;
			}
			// incrementa el indexcadena para conocer en que campo hay que consignarlo en la cadena del inventario de objeto
			indexcadena++;
			Debug.Log("items NPC "+indexcadena+": "+auxtexto);
			// An empty field such as "__" leaves auxtexto null, so the NPC keeps its current list
			// for that position instead of being cleared.
			if(auxtexto!=null && auxtexto!="_")
			{
				// según el número de indexcadena asigna el valor obtenido a los campos de los ITEMSregalos en el NPC
				switch(indexcadena)
				{
				case 1:
					minpc.ITEMSqueleencantan=auxtexto;
					break;
				case 2:
					minpc.ITEMSquetegustan=auxtexto;
					break;
				case 3:
					minpc.ITEMSquenolegustan=auxtexto;
					break;
				case 4:
					minpc.ITEMSqueodias=auxtexto;
					break;
				// Any field beyond the fifth is read but ignored.
				case 5:
					minpc.ITEMSotros=auxtexto;
					break;
				}
			}
		}
	}

	// proceso de guardado de las variables globales escritas en la matriz de datos de variables globales en Variablesglobales
	public static void GuardaVariablesGlobales()
	{
		ReiniciaMatrizSave ();

		// variable en la que se guarda el resumen de datos de las variables globales de las variables globales
		string valoressave="";
		// construye los path para el fichero (ampliando el nombre de los ficheros de guardado con el resumen de la partida y su número)
		string fichero="";
		string idpartida="";
		if(VariablesGlobales.IDPARTIDA<10)
		{
			idpartida= ("0") + (VariablesGlobales.IDPARTIDA).ToString();
		}
		else
		{
			idpartida=(VariablesGlobales.IDPARTIDA).ToString();
		}
		fichero=idpartida+"-"+"CONFIG"+".txt";
		// imprime en consola en la hora que se ha guardado la partida

		Debug.Log(DateTime.Now.ToString("dd"));
		Debug.Log(DateTime.Now.ToString("MM"));
		Debug.Log(DateTime.Now.ToString("yyyy"));
		Debug.Log(DateTime.Now.ToString("HH:mm"));

		// carga en las líneas los datos del resumen de variables globales para guardar al fichero
		VariablesGlobales.datosficherosave [0] = "CONFIG";
		// The real-world save date and time go on lines 1 to 4. "HH:mm" is in 24-hour format, for
		// example "17:05".
		VariablesGlobales.datosficherosave [1] = DateTime.Now.ToString("dd");
		VariablesGlobales.datosficherosave [2] = DateTime.Now.ToString("MM");
		VariablesGlobales.datosficherosave [3] = DateTime.Now.ToString("yyyy");
		VariablesGlobales.datosficherosave [4] = DateTime.Now.ToString("HH:mm");
		VariablesGlobales.datosficherosave [6] = VariablesGlobales.DIAGAME.ToString ();
		VariablesGlobales.datosficherosave [7] = VariablesGlobales.HORAGAME.ToString ();
		VariablesGlobales.datosficherosave [8] = VariablesGlobales.MINUTOSGAME.ToString ();
		VariablesGlobales.datosficherosave [9] = VariablesGlobales.idobjeto.ToString ();
		VariablesGlobales.datosficherosave [10] = VariablesGlobales.HABITANTES.ToString ();
		VariablesGlobales.datosficherosave [11] = VariablesGlobales.YEARGAME.ToString ();
		VariablesGlobales.datosficherosave [12] = VariablesGlobales.DIASEMANAGAME.ToString ();
		VariablesGlobales.datosficherosave [13] = VariablesGlobales.DIAMESGAME.ToString ();
		VariablesGlobales.datosficherosave [14] = VariablesGlobales.ESTACIONGAME.ToString ();
		VariablesGlobales.datosficherosave [15] = VariablesGlobales.NUMEROMISIONACTIVA.ToString ();
		VariablesGlobales.datosficherosave [16] = VariablesGlobales.DIACARTAABIERTA.ToString ();
		VariablesGlobales.datosficherosave [17] = VariablesGlobales.DIACARTAACTUALIZADA.ToString ();
		VariablesGlobales.datosficherosave [18] = VariablesGlobales.NPCsCONOCIDOS;
		VariablesGlobales.datosficherosave [19] = VariablesGlobales.idCARTA.ToString ();
		VariablesGlobales.datosficherosave [20] = VariablesGlobales.DINEROACUMULADO.ToString ();
		VariablesGlobales.datosficherosave [21] = VariablesGlobales.FARMNAME;
		VariablesGlobales.datosficherosave [22] = VariablesGlobales.PLAYERNAME;
		VariablesGlobales.datosficherosave [23] = VariablesGlobales.MOSTRADAINFO9.ToString ();
		VariablesGlobales.datosficherosave [24] = VariablesGlobales.RECIBIRCARTADEMARCUS.ToString ();
		VariablesGlobales.datosficherosave [25] = VariablesGlobales.ZONASDESCUBIERTAS;
		VariablesGlobales.datosficherosave [26] = VariablesGlobales.OBJETOSCONSTRUIDOS;
		VariablesGlobales.datosficherosave [27] = VariablesGlobales.RECIBIRCARTADEMICHAEL.ToString ();
		VariablesGlobales.datosficherosave [28] = VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS.ToString ();
		VariablesGlobales.datosficherosave [29] = VariablesGlobales.OBJETOPERDIDO;
		VariablesGlobales.datosficherosave [30] = VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS;
		VariablesGlobales.datosficherosave [31] = VariablesGlobales.MOSTRADAINFO3.ToString ();
		VariablesGlobales.datosficherosave [32] = VariablesGlobales.EJEYINVERTIDO.ToString ();
		VariablesGlobales.datosficherosave [33] = VariablesGlobales.EJEXINVERTIDO.ToString ();
		VariablesGlobales.datosficherosave [34] = VariablesGlobales.GENERACARTAPORSCOOTER.ToString ();
		VariablesGlobales.datosficherosave [35] = VariablesGlobales.GENERACARTAPORDESMAYO.ToString ();
		Debug.Log ("Guarda cartapordesmayo con valor " + VariablesGlobales.GENERACARTAPORDESMAYO);
		VariablesGlobales.datosficherosave [36] = VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA;
		VariablesGlobales.datosficherosave [37] = VariablesGlobales.AMPLI;
		VariablesGlobales.datosficherosave [38] = VariablesGlobales.MASCOTASADOPTADAS;
		// Lines 79 to 82 hold current needs, 83 to 92 hold experience per skill, and 93 to 102
		// hold level indices in the same skill order. The loader has to use these same positions.
		VariablesGlobales.datosficherosave [79] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().HungerStat.currentValue.ToString();
		VariablesGlobales.datosficherosave [80] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ThirstStat.currentValue.ToString();
		VariablesGlobales.datosficherosave [81] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue.ToString();
		VariablesGlobales.datosficherosave [82] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.currentValue.ToString();
		VariablesGlobales.datosficherosave [83] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [84] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentExperience.ToString();	
		VariablesGlobales.datosficherosave [85] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [86] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentExperience.ToString();	
		VariablesGlobales.datosficherosave [87] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [88] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [89] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [90] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [91] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [92] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentExperience.ToString();
		VariablesGlobales.datosficherosave [93] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [94] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex.ToString();	
		VariablesGlobales.datosficherosave [95] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [96] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex.ToString();	
		VariablesGlobales.datosficherosave [97] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [98] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [99] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [100] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [101] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex.ToString();
		VariablesGlobales.datosficherosave [102] = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex.ToString();


		// construye el texto a guardar con una línea por campo
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) {
			valoressave = valoressave + ((VariablesGlobales.datosficherosave [i])).ToString () + "\n";
		}
		EscribeStringTexto (fichero,valoressave);
		Debug.Log (fichero + ": " + valoressave);
	}
}
