/*
 * Runs a proximity interaction on an NPC or quest object: while the player stands in its trigger,
 * a floating screen-space icon is shown, and an action press opens an item-delivery window,
 * handles talking or gifting, or fires the attached Trigger. Only one such object holds the
 * interaction at a time, through VariablesGlobales.NPCTRIGGERRANGEHANDLER: OnTriggerEnter claims
 * it only when it is empty, OnTriggerStay acts only while this object holds it, and OnTriggerExit
 * releases it. Delivered items reach RellenaContenido, which adds to a count on the mission at
 * MISIONESSEC[idQuestSecondary] and calls CompletalaQuest once the target is met.
 */
using System.Collections;
using System.IO;
using DevdogUI = Devdog.General.UI;
using Devdog.General;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.Dialogue;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ActivaTriggeroEntregadeItems : MonoBehaviour
{
	/// <summary>
	/// When true, interaction goes through the NPC component on this object; when false,
	/// OnTriggerStay looks for TaskActiva among QuestActiva's active tasks instead.
	/// </summary>
	public bool EsNPC;
	public InventoryItemBase PrefabItemQuest;
	/// <summary>
	/// Running total of delivered items, increased by RellenaContenido and copied into the mission
	/// record each time.
	/// </summary>
	public int  PrefabItemContenido;
	/// <summary>
	/// Target for PrefabItemContenido, compared only on the mission-id 99999 path of
	/// RellenaContenido.
	/// </summary>
	public int  PrefabItemContenidoMAX;
	public int  Recompensa;
	public Quest    QuestActiva;
	public string   TaskActiva;
	/// <summary>
	/// Whether the icon is refreshed each OnTriggerStay; cleared whenever the icon is hidden or an
	/// action press is consumed.
	/// </summary>
	private bool    guiON;
	/// <summary>
	/// Recomputed on every OnTriggerStay from the player's "regalando" animator flag, then vetoed
	/// if the NPC cannot take a gift; also decides whether the gift sub-icon is active.
	/// </summary>
	private bool    CONREGALO;
	/// <summary>
	/// World-space height above this object's position that is projected to screen space to place
	/// the icon.
	/// </summary>
	public float    distanciay;
	public Rect     BoxSize        = new(0f, 0f, 70f, 70f);
	public Texture2D    icon;
	public Texture2D    iconregalo;
	/// <summary>
	/// Index into VariablesGlobales.MISIONESSEC used by both RellenaContenido and CompletalaQuest.
	/// </summary>
	public int      idQuestSecondary;
	public string   textoAccion;
	public string   textoAccionContraria;
	private GUIStyle    guiStyleGreen;
	public GUISkin  guiSkin;
	/// <summary>
	/// Instance of the "IconoEBSHarvestDaysNPC" resource; miicon, mitexto and miiconRegalo are its
	/// children and are only meaningful while it exists.
	/// </summary>
	private GameObject  miicono;
	private GameObject  miiconRegalo;

	private TextMeshProUGUI mitexto;

	private RawImage    miicon;

	private void  Start()
	{
		guiStyleGreen           = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize  = 18;

		// The icon is fetched through the coroutine rather than here, so it is assigned 0.01
		// seconds after Start.
		StartCoroutine(Actualizaiconocontroller());
	}

	/// <summary>
	/// Waits 0.01 seconds, then replaces icon with what moduloscomunes returns for "X";
	/// OnTriggerEnter also assigns icon directly, so this delayed value overwrites that one a
	/// moment later.
	/// </summary>
	private IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(.01f);

		icon                    = moduloscomunes.ActualizaIconoSegunController("X");
	}

	/// <summary>
	/// Adds totalitemasumar to PrefabItemContenido, stores the new total on the mission, and
	/// completes the quest when the target is met. Example: 3 delivered, add 2, total 5; on the
	/// 99999 path with PrefabItemContenidoMAX 5, 5 &gt;= 5 calls CompletalaQuest(true). The accept
	/// sound plays after either branch, completed or not.
	/// </summary>
	public void   RellenaContenido(int totalitemasumar)
	{
		Debug.Log("Rellena contenido en quest id: " + idQuestSecondary);
		// Mission id 99999 selects the path that also mirrors the count into the global
		// NPCNUMERODEITEMSENTREGADOS, checks this component's own maximum and completes with
		// ESTABLON true.
		if (VariablesGlobales.MISIONESSEC[idQuestSecondary]
			    .GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA == 99999)
		{
			PrefabItemContenido += totalitemasumar;
			VariablesGlobales.NPCNUMERODEITEMSENTREGADOS = PrefabItemContenido;
			VariablesGlobales.MISIONESSEC[idQuestSecondary]
				.GetComponent<MISIONSECUNDARIA>()
				.NPCNUMERODEITEMSENTREGADOS = PrefabItemContenido;
			if (PrefabItemContenido >= PrefabItemContenidoMAX)
				CompletalaQuest(true);
		}
		else
		{
			// Other missions compare against the mission's own NPCNUMERODEITEMS and complete with
			// ESTABLON false.
			PrefabItemContenido += totalitemasumar;
			var mision = VariablesGlobales.MISIONESSEC[idQuestSecondary]
				.GetComponent<MISIONSECUNDARIA>();
			mision.NPCNUMERODEITEMSENTREGADOS = PrefabItemContenido;
			if (mision.NPCNUMERODEITEMSENTREGADOS >= mision.NPCNUMERODEITEMS)
				CompletalaQuest(false);
		}

		moduloscomunes.PlaySoundAccept();
	}

	/// <summary>
	/// With ESTABLON true the reward, affinity flag and NPC come from VariablesGlobales globals;
	/// with false they come from the mission component. Both paths end by showing the completion
	/// window, playing the coin sound and hiding the accept-items window.
	/// </summary>
	public void   CompletalaQuest(bool  ESTABLON)
	{
		if (ESTABLON)
		{
			// Reward text is the amount, a space, then TEXT[118].
			VariablesGlobales.RecompensaQuest = VariablesGlobales.NPCRECOMPENSA + " " + VariablesGlobales.TEXT[118];
			InventoryManager.AddCurrency(1, VariablesGlobales.NPCRECOMPENSA);
			// Completing grants 150 affinity points when the affinity flag is set.
			if (VariablesGlobales.NPCCREAAFINIDAD)
				VariablesGlobales.NPCOBJETO.GetComponent<NPC>()
					.SumaPuntosdeAfinidad(150);
			VariablesGlobales.NPCOBJETO.GetComponent<NPC>().CompletarMision();
			//Actualiza lista y tablon
			moduloscomunes.ActualizaTablondeMisiones();
			VariablesGlobales.TABLONDEMISIONES
				.GetComponent<ActualizaTablonMisiones>().TablonCompletaMision();
			// The paid request leaves the quest list, MISIONESSEC and its saved record, as in the letter branch.
			VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().EliminaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[idQuestSecondary].GetComponent<MISIONSECUNDARIA>());
			// The saved record's name is the two-digit slot from DevuelvePartida2Digitos,
			// "-NOISIM", the mission id and "binary", resolved through pathForDocumentsFile.
			File.Delete(moduloscomunes.pathForDocumentsFile(moduloscomunes.DevuelvePartida2Digitos() + "-NOISIM" + VariablesGlobales.MISIONESSEC[idQuestSecondary].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA + "binary"));
			Destroy(VariablesGlobales.MISIONESSEC[idQuestSecondary]);
		}
		else
		{
			// The component is captured before the object is destroyed; Unity defers Destroy to
			// the end of the frame, so it and the MISIONESSEC entry stay readable for the rest of
			// this method, including the dialogue step at the end.
			var mision = VariablesGlobales.MISIONESSEC[idQuestSecondary]
				.GetComponent<MISIONSECUNDARIA>();
			Debug.Log("mision.idMISIONSECUNDARIA= " + mision.idMISIONSECUNDARIA);
			if (VariablesGlobales.MISIONESSEC[idQuestSecondary]!=null)
			{
				VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().EliminaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[idQuestSecondary].GetComponent<MISIONSECUNDARIA>());
				Destroy(VariablesGlobales.MISIONESSEC[idQuestSecondary]);
			}

			// The file name is built from the id before that id is overwritten with -1 further
			// down.
			var fileName = moduloscomunes.DevuelvePartida2Digitos() + "-NOISIM" +
			               mision.idMISIONSECUNDARIA + "binary";
			Debug.Log("fichero mision secundaria: " + fileName);
			fileName = moduloscomunes.pathForDocumentsFile(fileName);
			Debug.Log("fichero mision secundaria: " + fileName);
			// Only an existing file is deleted on this path.
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
					Debug.Log("borra fichero de mision guardada: " + fileName);
			}

			// Marks the mission record as removed from MISIONESSEC.
			mision.idMISIONSECUNDARIA = -1;
			Debug.Log("Elimina mision secundaria de la matriz MISIONESSEC");
			VariablesGlobales.RecompensaQuest = mision.NPCRECOMPENSA + " " +
			                                    VariablesGlobales.TEXT[118];
			InventoryManager.AddCurrency(1, mision.NPCRECOMPENSA);
			if (mision.NPCCREAAFINIDAD)
				mision.NPCOBJETO.GetComponent<NPC>()
					.SumaPuntosdeAfinidad(150);
			// A completion gift is given only when its item id is above -1, so the cast to uint
			// never sees a negative value.
			if (mision.IDitemregaloalcumplirmision > -1)
			{
				moduloscomunes
					.AddItemSkillbaroInventariobyID((uint)
						mision.IDitemregaloalcumplirmision,
						mision.cantidaditemregaloalcumplirmision);
				moduloscomunes.MuestraMensajeRecogidaItembyID((uint)
					mision.IDitemregaloalcumplirmision);
			}

			mision.NPCOBJETO.GetComponent<NPC>().CompletarMision();
		}

		VariablesGlobales.VENTANACOMPLETEDQUEST.GetComponent<DevdogUI.UIWindow>()
			.Show();
		moduloscomunes.PlaySoundMonedas();

		guiON = false;
		VariablesGlobales.VENTANAAceptaItemsMisionesWindow
			.GetComponent<DevdogUI.UIWindow>().Hide();
		// Only letter-type missions can start a follow-up dialogue.
		if (!ESTABLON)
		{
			var mision = VariablesGlobales.MISIONESSEC[idQuestSecondary]
				.GetComponent<MISIONSECUNDARIA>();
			// A dialogue id above -1 indexes DialogosActivablesQuests.DialogoQuest on the
			// "LevelControl" object; the NPC's DialogueOwner is enabled, its dialogue replaced
			// with that entry, and started.
			if (mision.IDdialogoalcumplirmisionsecundaria > -1)
			{
				Debug.Log("intenta activar dialogo en NPC");
				if (mision.NPCOBJETO.GetComponent<DialogueOwner>() != null)
				{
					mision.NPCOBJETO.GetComponent<DialogueOwner>().enabled =
						true;
					var DialogItem = GameObject.Find("LevelControl")
						.GetComponent<DialogosActivablesQuests>()
						.DialogoQuest[mision
							.IDdialogoalcumplirmisionsecundaria];
					if (DialogItem != null)
					{
						Debug.Log("Activa dialogo en NPC con ID: " + mision
							.IDdialogoalcumplirmisionsecundaria);
						mision.NPCOBJETO.GetComponent<DialogueOwner>()
							.dialogue = DialogItem;
						mision.NPCOBJETO.GetComponent<DialogueOwner>()
							.dialogue
							.StartDialogue();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs every physics step while a Player-tagged collider is inside; ignores the collider named
	/// "TriggerPlayer", skips when riding a horse or vehicle, and acts only while this object holds
	/// NPCTRIGGERRANGEHANDLER.
	/// </summary>
	private void  OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null) {
			if (col.gameObject.name != "TriggerPlayer" && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.NPCTRIGGERRANGEHANDLER == gameObject)
			{
				if (VariablesGlobales.protagonista.GetComponent<Animator>()
					    .GetBool("regalando"))
					CONREGALO = true;
				else
					CONREGALO = false;
				// An NPC that cannot accept a gift cancels gift mode even while the player is in
				// the gift pose.
				if (CONREGALO && EsNPC &&
				    !GetComponent<NPC>().PuedesEntregaRegalo())
					CONREGALO = false;
				// In gift mode the icon is kept only for an NPC with no active mission, and is
				// created if absent.
				if (CONREGALO && EsNPC)
				{
					var myNPCs = GetComponent<NPC>();
					if (myNPCs != null && !myNPCs.MISIONACTIVADA)
					{
						guiON = true;
						if (miicono == null)
							MuestraIcono3d();
					}
				}

				if (guiON)
					ActualizaIcono3d();

				// The flag is cleared at once so the same press is not handled again on the next
				// stay call.
				if (VariablesGlobales.m_Action1)
				{
					VariablesGlobales.m_Action1 = false;
					Debug.Log(
						"Detecta pulsacion para hablar o entregal regalo: " +
						CONREGALO);
					if (EsNPC)
					{
						var myNPCs2 = GetComponent<NPC>();
						// A pending main mission takes priority: its dialogue starts, it
						// completes, and the method returns before any gift or talk handling.
						if (myNPCs2.MISIONPRINCIPALACTIVADA)
						{
							GetComponent<DialogueOwner>().ActivaDialogo();
							myNPCs2.CompletarMisionPrincipal();
							guiON = false;
							OcultaIcono3d();
							return;
						}

						// After talking today, a press without a gift only hides the icon and
						// returns without firing the Trigger.
						if (myNPCs2.HASHABLADOHOY)
						{
							if (!CONREGALO)
							{
								OcultaIcono3d();
								guiON = false;
								return;
							}
						}
					}

					if (EsNPC)
					{
						var myNPCs3 = GetComponent<NPC>();
						if (myNPCs3 != null)
						{
							if (!myNPCs3.MISIONACTIVADA)
							{
								OcultaIcono3d();
								guiON = false;
								// Gift outcomes change affinity by +80 loved, +45 liked, -20
								// disliked, -40 hated, +20 otherwise, and set a reply from TEXT
								// 166, 167, 169, 170 or 168; an NPC not met yet gets its
								// presentation text instead.
								if (CONREGALO)
								{
									moduloscomunes.IntentaCumplirTaskenMisionFriendsForever("Gift");
									myNPCs3.SumaRegaloEntregado();
									// The skillbar hands over the gift and returns the given item
									// id.
									var idItemRegalo =
										VariablesGlobales.VENTANASKILLBAR
											.GetComponent<SkillbarUI>()
											.EntregaRegalo();
									moduloscomunes.PlaySoundRegalo();
									Debug.Log("idItemRegalo: " + idItemRegalo +
									          " para NPC " + myNPCs3.nombre);
									if (myNPCs3.CompruebaSiTeEncanta(
										    idItemRegalo))
									{
										myNPCs3.SumaPuntosdeAfinidad(80);
										// Lists are comma-terminated id strings; for example "5,"
										// becomes "5,12," after gifting id 12. Each list is
										// appended only when the id is not already in it, except
										// the liked list below.
										if (!myNPCs3.ITEMSqueleencantan.Contains(
											    idItemRegalo + ","))
										{
											Debug.Log(
												"Añade regalo a tu lista de regalos");
											myNPCs3.ITEMSqueleencantan =
												myNPCs3.ITEMSqueleencantan +
												idItemRegalo + ",";
										}
										else
											Debug.Log(
												"no añade regalo porque ya lo tienes");

										VariablesGlobales.NPCIMAGEN =
											myNPCs3.imagencara;
										VariablesGlobales.NPCNOMBRE =
											myNPCs3.nombre;

										if (!myNPCs3.conocido)
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
										else
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[166];
									}
									else if (myNPCs3.CompruebaSiTeGusta(
										         idItemRegalo))
									{
										myNPCs3.SumaPuntosdeAfinidad(45);
										myNPCs3.ITEMSquetegustan =
											myNPCs3.ITEMSquetegustan +
											idItemRegalo + ",";
										VariablesGlobales.NPCIMAGEN =
											myNPCs3.imagencara;
										VariablesGlobales.NPCNOMBRE =
											myNPCs3.nombre;
										if (!myNPCs3.conocido)
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
										else
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[167];
									}
									else if (myNPCs3.CompruebaSiNoTeGustan(
										         idItemRegalo))
									{
										myNPCs3.SumaPuntosdeAfinidad(-20);
										if (!myNPCs3.ITEMSquenolegustan.Contains(
											    idItemRegalo + ","))
										{
											Debug.Log(
												"Añade regalo a tu lista de regalos");
											myNPCs3.ITEMSquenolegustan =
												myNPCs3.ITEMSquenolegustan +
												idItemRegalo + ",";
										}
										else
											Debug.Log(
												"no añade regalo porque ya lo tienes");

										VariablesGlobales.NPCIMAGEN =
											myNPCs3.imagencara;
										VariablesGlobales.NPCNOMBRE =
											myNPCs3.nombre;
										if (!myNPCs3.conocido)
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
										else
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[169];
									}
									else if (myNPCs3.CompruebaSiLoOdias(
										         idItemRegalo))
									{
										myNPCs3.SumaPuntosdeAfinidad(-40);
										if (!myNPCs3.ITEMSqueodias.Contains(
											    idItemRegalo + ","))
										{
											Debug.Log(
												"Añade regalo a tu lista de regalos");
											myNPCs3.ITEMSqueodias =
												myNPCs3.ITEMSqueodias +
												idItemRegalo + ",";
										}
										else
											Debug.Log(
												"no añade regalo porque ya lo tienes");

										VariablesGlobales.NPCIMAGEN =
											myNPCs3.imagencara;
										VariablesGlobales.NPCNOMBRE =
											myNPCs3.nombre;
										if (!myNPCs3.conocido)
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
										else
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[170];
									}
									else
									{
										myNPCs3.SumaPuntosdeAfinidad(20);

										if (!myNPCs3.ITEMSotros.Contains(
											    idItemRegalo + ","))
										{
											Debug.Log(
												"Añade regalo a tu lista de regalos");
											myNPCs3.ITEMSotros =
												myNPCs3.ITEMSotros +
												idItemRegalo + ",";
										}
										else
											Debug.Log(
												"no añade regalo porque ya lo tienes");

										VariablesGlobales.NPCIMAGEN =
											myNPCs3.imagencara;
										VariablesGlobales.NPCNOMBRE =
											myNPCs3.nombre;
										if (!myNPCs3.conocido)
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
										else
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[168];
									}
								}
								else
								{
									// Plain talk marks the NPC as spoken to today and sets the
									// portrait and name used by the dialogue window.
									myNPCs3.HASHABLADOHOY = true;
									VariablesGlobales.NPCIMAGEN =
										myNPCs3.imagencara;
									VariablesGlobales.NPCNOMBRE =
										myNPCs3.nombre;

									if (!myNPCs3.conocido)
									{
										// A special dialogue for an unmet NPC has literal "\n"
										// sequences turned into spaces and tags filled, is reset
										// to -1 so it shows once, and counts as meeting the NPC.
										if (myNPCs3.idDIALOGOESPECIAL != -1)
										{
											Debug.Log("NPC " + myNPCs3.nombre +
											          " tiene un dialogo especial");
											Debug.Log("indice: " + myNPCs3
												          .idDIALOGOESPECIAL);
											Debug.Log("texto: " +
											          VariablesGlobales.TEXT[
												          myNPCs3
													          .idDIALOGOESPECIAL]);
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales.TEXT[
													myNPCs3.idDIALOGOESPECIAL];
											VariablesGlobales.NPCTEXTODIALOGO =
												VariablesGlobales
													.NPCTEXTODIALOGO
													.Replace("\\n", " ");
											VariablesGlobales.NPCTEXTODIALOGO =
												moduloscomunes
													.SustituyeEtiquetasTextoCarta(
														VariablesGlobales
															.NPCTEXTODIALOGO, myNPCs3.nombre, 0, "", 0, 0);
											Debug.Log("dialogo: " +
											          VariablesGlobales
												          .NPCTEXTODIALOGO);
											myNPCs3.idDIALOGOESPECIAL = -1;
											SumaNPCConocido(myNPCs3);
										}
										else
											ConocesalPersonajePorPrimeraVez(
												myNPCs3);
									}
									else if (myNPCs3.idDIALOGOINICIAL == 0)
									{
										moduloscomunes
											.DevuelveNPCDialogoAleatorio();
									}
									else if (myNPCs3.idDIALOGOESPECIAL != -1)
									{
										Debug.Log("NPC " + myNPCs3.nombre +
										          " tiene un dialogo especial");
										Debug.Log("indice: " + myNPCs3
											          .idDIALOGOESPECIAL);
										Debug.Log("texto: " +
										          VariablesGlobales.TEXT[
											          myNPCs3.idDIALOGOESPECIAL]);
										VariablesGlobales.NPCTEXTODIALOGO =
											VariablesGlobales.TEXT[
												myNPCs3.idDIALOGOESPECIAL];
										VariablesGlobales.NPCTEXTODIALOGO =
											VariablesGlobales.NPCTEXTODIALOGO
												.Replace("\\n", " ");
										VariablesGlobales.NPCTEXTODIALOGO =
											moduloscomunes
												.SustituyeEtiquetasTextoCarta(
													VariablesGlobales
														.NPCTEXTODIALOGO, myNPCs3.nombre, 0, "", 0, 0);
										Debug.Log("dialogo: " +
										          VariablesGlobales
											          .NPCTEXTODIALOGO);
										myNPCs3.idDIALOGOESPECIAL = -1;
										myNPCs3.SumaPuntosdeAfinidad(20);
									}
									else
									{
										// Otherwise the current dialogue idDIALOGOENCURSO is shown
										// without the "\n" replacement, then NPCaumentaidDialogo
										// moves to the next one and 20 affinity is added.
										Debug.Log(
											"intenta encontrar dialogo personalizado de " +
											myNPCs3.nombre);
										Debug.Log("indice: " + myNPCs3
											          .idDIALOGOENCURSO);
										Debug.Log("texto: " +
										          VariablesGlobales.TEXT[
											          myNPCs3
												          .idDIALOGOENCURSO]);
										VariablesGlobales.NPCTEXTODIALOGO =
											VariablesGlobales.TEXT[
												myNPCs3.idDIALOGOENCURSO];
										VariablesGlobales.NPCTEXTODIALOGO =
											moduloscomunes
												.SustituyeEtiquetasTextoCarta(
													VariablesGlobales
														.NPCTEXTODIALOGO, myNPCs3.nombre, 0, "", 0, 0);
										Debug.Log("dialogo: " +
										          VariablesGlobales
											          .NPCTEXTODIALOGO);
										myNPCs3.NPCaumentaidDialogo();
										myNPCs3.SumaPuntosdeAfinidad(20);
									}
								}
							}
							else
							{
								// With a mission active, the press opens the item-delivery window
								// and returns, so the Trigger is not fired.
								VariablesGlobales.VENTANAAceptaItemsMisionesWindow
									.GetComponent<DevdogUI.UIWindow>().Show();
								Debug.Log(
									"mision activa. Aceptas items");
								guiON = false;
								OcultaIcono3d();
								return;
							}
						}
					}
					else
					{
						// Non-NPC objects open the delivery window only when TaskActiva matches an
						// active task key; with no match, control falls through to the Trigger.
						foreach (var currentTask in
						         QuestActiva.GetTasks(TaskFilter.Active))
						{
							Debug.Log("comprueba task activa: " +
							          currentTask.key);
							Debug.Log("busca la task: " + TaskActiva);
							if (currentTask.key.ToString() == TaskActiva)
							{
								guiON = false;
								Debug.Log("Task activa: " + currentTask);
								VariablesGlobales
									.VENTANAAceptaItemsMisionesWindow
									.GetComponent<DevdogUI.UIWindow>().Show();
								return;
							}
						}
					}
					// Reached after talk and gift handling, and for non-NPC objects whose task is
					// not active.
					gameObject.GetComponent<Trigger>().Use();
					Debug.Log("abre dialogo con NPC");
					guiON = false;
				}
			}
		}
	}

	/// <summary>
	/// Loads TEXT[idTextoPresentacion], fills its tags with the NPC's name, then records the NPC as
	/// met.
	/// </summary>
	private void  ConocesalPersonajePorPrimeraVez(NPC  minpc)
	{
		VariablesGlobales.NPCTEXTODIALOGO = VariablesGlobales.TEXT[minpc
			.idTextoPresentacion];
		VariablesGlobales.NPCTEXTODIALOGO =
			moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales
				.NPCTEXTODIALOGO, minpc.nombre, 0, "", 0, 0);
		SumaNPCConocido(minpc);
	}

	/// <summary>
	/// Marks the NPC met, appends its GameObject name to NPCsCONOCIDOS, adds 75 affinity, then lets
	/// moduloscomunes check the meet-the-NPCs task.
	/// </summary>
	private void  SumaNPCConocido(NPC  minpc)
	{
		minpc.conocido           =  true;
		VariablesGlobales.NPCsCONOCIDOS += minpc.name;
		minpc.SumaPuntosdeAfinidad(75);
		moduloscomunes
			.IntentaConocerNPSenMisionInicial(); //habla con todos los NPC para completar una mision
		Debug.Log("conoces por primera vez a " + minpc.nombre);
	}

	/// <summary>
	/// Claims the interaction slot only when it is empty, so with overlapping triggers the first
	/// one entered keeps it until the player leaves it.
	/// </summary>
	private void  OnTriggerEnter(Collider col)
	{
	
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null) 
			if (col.gameObject.name != "TriggerPlayer" && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.NPCTRIGGERRANGEHANDLER == null)
            {

				VariablesGlobales.NPCTRIGGERRANGEHANDLER = gameObject;
				Debug.Log ("interactua con NPC "+VariablesGlobales.NPCTRIGGERRANGEHANDLER);

				StartCoroutine (Actualizaiconocontroller ());


				if (EsNPC)
				{
					var   myNPCs2 = GetComponent<NPC>();

					// A met NPC already spoken to today, with no active mission, shows an icon
					// only if the player is in the gift pose and the NPC can take a gift;
					// otherwise it returns with guiON false.
					if (myNPCs2 != null && !myNPCs2.MISIONACTIVADA)
						if (myNPCs2.conocido && myNPCs2.HASHABLADOHOY)
							if (!VariablesGlobales.protagonista
								.GetComponent<Animator>().GetBool("regalando"))
							{
								guiON = false;
								return;
							}
							else if (!myNPCs2.PuedesEntregaRegalo())
							{
								guiON = false;
								return;
							}
				}

				// Every other case shows the icon, refreshing the controller texture first.
				guiON = true;
				if (guiON)
				{
					icon = moduloscomunes.ActualizaIconoSegunController("X");
					MuestraIcono3d();
				}
			}
	}

	/// <summary>
	/// Any player exit hides the icon, but the slot is released only when this object holds it.
	/// </summary>
	private void  OnTriggerExit(Collider col)
	{

		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON                    =  false;
			OcultaIcono3d();
			if (VariablesGlobales.NPCTRIGGERRANGEHANDLER == gameObject)
			{
				VariablesGlobales.NPCTRIGGERRANGEHANDLER = null;
				Debug.Log("Dejas de interactuar con NPC " + gameObject);
			}
		}
	}
	/// <summary>
	/// Replaces any existing icon with a new instance under canvas3d, looks up its "Icono", "Text"
	/// and "Regalo" children, then positions it through ActualizaIcono3d.
	/// </summary>
	private void MuestraIcono3d()
	{
		if (miicono != null)
			Destroy(miicono);

		miicono = Instantiate(Resources.Load("IconoEBSHarvestDaysNPC"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
		miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
		miicon.GetComponent<RawImage>().texture = icon;
		mitexto.text = "";
		miiconRegalo = miicono.transform.Find("Regalo").gameObject;

		ActualizaIcono3d();
	}

	/// <summary>
	/// Each call projects the point distanciay above this object through Camera.main into screen
	/// space and moves the icon there.
	/// </summary>
	public void ActualizaIcono3d()
	{
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)	//Si estamos grabando o reproduciendo
				Destroy(miicono); //el icono no se muestra
			else
			{
				Vector3 pp = Camera.main.WorldToScreenPoint(transform.position + (Vector3.up * distanciay));
				if (miicono.transform.position != pp)
					miicono.transform.position = pp;
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;

				mitexto.text = "";
				// Text and the gift sub-icon are updated only when a texture is set; with none,
				// the sub-icon keeps its last state.
				if (icon != null)
				{
					if (textoAccion != "")
					{
						// The replacement overwrites textoAccion, so later calls show TEXT[235]
						// directly.
						if (textoAccion.Contains("CHECK")) //Si el texto contiene CHECK traduce el mensaje
						{
							textoAccion = VariablesGlobales.TEXT[235];
						}
						mitexto.text = textoAccion;
					}
					if (CONREGALO) //dibuja icono de regalo si es para regalar
					{
						miiconRegalo.SetActive(true);
					}
					else
					{
						miiconRegalo.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Destroying the instance is enough; Unity treats the destroyed reference as null, so
	/// MuestraIcono3d and ActualizaIcono3d see it as absent.
	/// </summary>
	public void OcultaIcono3d()
	{
		if (miicono != null)
			Destroy(miicono);
	}
}
