/*
 * Breakable tree, rock or bush: RestaEscudo drains escudo, and at zero GeneraRecursosArbol
 * scatters drops and grants experience by tag, then DestruyeArbol spawns effects and the broken
 * replacement and calls OcultaRecurso. OcultaRecurso hides renderers and colliders after
 * registering with moduloscomunes, or destroys the object when REGENERArecurso is false, and
 * MuestraRecurso undoes the hiding. OCULTO stops a hidden object from dropping twice.
 */
using UnityEngine;
using Devdog.InventoryPro;


public class RompeArbol : MonoBehaviour {
	
	public GameObject ArbolPrefab; // destroyed object
	public GameObject Explosion2Prefab; // efecto de explosion
	public GameObject FxPrefab; // efecto particula de dst
	/// <summary>
	/// Remaining hit points; the value at Start is kept in escudoinicial and restored by
	/// DestruyeArbol.
	/// </summary>
	public float escudo;
	float escudoinicial;
	
	AudioSource sonido ;
	GameObject objetosonido;
	AudioClip audioclipsonido;

	GameObject rocarota;
	
	public GameObject recurso1; 
	public int cantidadrecurso1=4; // por defecto releja 4
	
	public GameObject recurso2; 
	public int cantidadrecurso2; 
	
	public GameObject recurso3; 
	public int cantidadrecurso3; 
	
	public GameObject recurso4; 
	public int cantidadrecurso4; 
	
	public GameObject[] recursosadicionales;
	/// <summary>
	/// Read in parallel with recursosadicionales by index, so it needs at least as many entries;
	/// each is a threshold for a 0..99 roll.
	/// </summary>
	public int[] porcentajesrecursosadicionales;
	
	Renderer[] currentRenderers;
	int indiceobjetooculto;
	
	public Component[] micolliders;
	
	public bool OCULTO;
	public bool REGENERArecurso=true;
	
	void Start() {
	escudoinicial=escudo;
	// Renderers under inactive children are included, while the collider lookup below gathers only
	// active ones.
	currentRenderers = GetComponentsInChildren<Renderer>( true);

	micolliders=GetComponentsInChildren<Collider>();
	OCULTO=false;
	}

	public void RestaEscudo (float damage)  //damage causado
		{
		// Damage counts only while escudo is positive; e.g. escudo 10 hit for 4, 4, 4 goes 6, 2,
		// -2, and the third hit triggers drops and destruction.
		if (escudo > 0)
			{ escudo -= damage;
			if (escudo<=0) {
			GeneraRecursosArbol();
			DestruyeArbol();
			// All three global nearby references are cleared, whichever tag this object has.
			VariablesGlobales.CERCADEUNARBOL=null;
			VariablesGlobales.CERCADEUNAROCA=null;
			VariablesGlobales.CERCADEUNARBUSTO=null;
			
			// SI ES UN OBJETO DE TU GRANJA
			if (this.gameObject.GetComponent<CompruebaObjetoDestruibledetuGranjayloDestruye>()!=null) {
			int miobjetoid=this.gameObject.GetComponent<CompruebaObjetoDestruibledetuGranjayloDestruye>().idObjetoDestruible;
			Debug.Log("es un objeto destruible de tu granja. Id: "+miobjetoid );
			moduloscomunes.DestruyeObjetodeTuGranja(miobjetoid);
			// activa extensiones compradas 2 y 3 si existen(terrenos bajo el tocon)
			this.gameObject.GetComponent<CompruebaObjetoDestruibledetuGranjayloDestruye>().ActivaTerrenosBajoPiedraTocon();
			}
			
			
			}
		}
	}
	
	void GeneraRecursosArbol() {
	
	// A hidden object gives no drops or experience.
	if (OCULTO) return;
	
	Debug.Log("genera recursos");
	
	// Experience by tag: ROCA 9 mining, ARBOL 9 woodcutting, ARBUSTO 6 gathering; other tags get
	// none.
	if (this.gameObject.tag=="ROCA") {
		VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().MiningStat.ChangeExperience(9f,true);
	}
		if (this.gameObject.tag=="ARBOL") {
		VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().WoodcuttingStat.ChangeExperience(9f,true);
	}
		if (this.gameObject.tag=="ARBUSTO") {
		VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().GatheringStat.ChangeExperience(6f,true);
	}
	
	if (recurso1!=null) {
		for (int f = 0; f<cantidadrecurso1; f++) {
		GameObject obj1= Instantiate(recurso1);
		// Each drop lands 1 to 3 units up; integer Random.Range excludes its max, so z shifts -3
		// to 2 and x -2 to 3 (Vector3.left negates the roll), with a random rotation.
		obj1.transform.position=transform.position+Vector3.up*Random.Range(1f,3f)+Vector3.left*Random.Range(-3,3)+Vector3.forward*Random.Range(-3,3);
		obj1.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
		}
	}

	if (recurso2!=null) {
		for (int f = 0; f<cantidadrecurso2; f++) {
		GameObject obj2= Instantiate(recurso2);
		obj2.transform.position=transform.position+Vector3.up*Random.Range(1f,3f)+Vector3.left*Random.Range(-3,3)+Vector3.forward*Random.Range(-3,3);
		obj2.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
		}
	}
	
		if (recurso3!=null) {
		for (int f = 0; f<cantidadrecurso3; f++) {
		GameObject obj3= Instantiate(recurso3);
		obj3.transform.position=transform.position+Vector3.up*Random.Range(1f,3f)+Vector3.left*Random.Range(-3,3)+Vector3.forward*Random.Range(-3,3);
		obj3.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
		}
	}

		if (recurso4!=null) {
		for (int f = 0; f<cantidadrecurso4; f++) {
		GameObject obj4= Instantiate(recurso4);
		obj4.transform.position=transform.position+Vector3.up*Random.Range(1f,3f)+Vector3.left*Random.Range(-3,3)+Vector3.forward*Random.Range(-3,3);
		obj4.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));

		}
	}
	
		////////////////
		// RECURSOS ADICIONALES (CON PORCENTAJES)
		///////////////
		
		for (int h=0;h<recursosadicionales.Length;h++) {
		
		// Random.Range(0,100) rolls 0..99, so a percentage of 30 passes on 31 of 100 rolls, 0 on
		// one roll, and 99 or more always.
		if (recursosadicionales[h]!=null && Random.Range(0,100)<=porcentajesrecursosadicionales[h]) {
		
		GameObject objadicional=null;

		objadicional = Instantiate(recursosadicionales[h]);

		objadicional.transform.position=transform.position+Vector3.up*Random.Range(1f,3f)+Vector3.left*Random.Range(-3,3)+Vector3.forward*Random.Range(-3,3);
		objadicional.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
		if (objadicional.GetComponent<Rigidbody>()!=null) objadicional.GetComponent<Rigidbody>().isKinematic=false;
		
		}

		
			
	}
	
	/////////////////////////
	/// PAJARO ROMPE ARBOL (AÑADIDO CON HUEVO)
	/////////////////////
	
	if (this.gameObject.tag=="ARBOL" && Random.Range(0,10)==0 && this.gameObject.GetComponent<Icono>().nivelnecesario==1) {
	//generamos un pajaro
	Object.Instantiate(Resources.Load("Parrot"), transform.position+Vector3.up*2, Quaternion.Euler(0, Random.Range(0,360),0));
	//ponemos un huevo
 	InventoryItemBase huevo= Instantiate(VariablesGlobales.huevopajaro);
		// Reached only for ARBOL objects whose Icono has nivelnecesario 1, on a 1-in-10 roll; the
		// egg sits 1.5 up, below the parrot spawned at 2.
		huevo.transform.position=transform.position+Vector3.up*1.5f;
	}
}
		
	public void DestruyeArbol() {

		if (Explosion2Prefab!=null) {	
			//partcicle fx: 
			var pos = new Vector3(transform.position.x,transform.position.y+0.1f,transform.position.z) ;
			var rot = Quaternion.identity;
			// Without FxPrefab the explosion goes into rocarota, which the broken replacement
			// below overwrites when ArbolPrefab is set.
			if (FxPrefab==null) {
			rocarota= Instantiate(Explosion2Prefab, pos, rot);
			}
			else objetosonido= Instantiate(FxPrefab, pos, rot);
		}
		
		// ROCA/ARBOL DESTRUIDO
		if (ArbolPrefab!=null) {	
		// reemplaza el arbol o roca por el destruido (cae al suelo)
			var pos2 = new Vector3(transform.position.x,transform.position.y+0.1f,transform.position.z) ;
			var rot2 = Quaternion.identity;
		rocarota= Instantiate(ArbolPrefab, pos2, rot2);
		rocarota.transform.rotation=Quaternion.Euler(this.transform.eulerAngles.x+15,this.transform.eulerAngles.y,this.transform.eulerAngles.z);
			//soniflito:
		if (FxPrefab==null) {
	    objetosonido = Instantiate(Resources.Load("PrefabsHorde/AUDIOarbolcae1"), transform.position, Quaternion.identity) as GameObject; 
	    }
		else {
	    objetosonido = Instantiate(FxPrefab, transform.position, Quaternion.identity);
	    }
	    
		// The sound object must carry an AudioSource; its own clip is played once at full volume.
		sonido = objetosonido.GetComponent<AudioSource>();
		audioclipsonido=sonido.clip;
		sonido.PlayOneShot(audioclipsonido, 1f);	
		}
		
		// Replacement scale follows the hierarchy: parent and grandparent scales multiply, e.g. 2
		// and 1.5 give 3; with only a parent, the parent's scale; with none, this object's own.
		if (this.gameObject.transform.parent!=null) {
			GameObject padre=this.gameObject.transform.parent.gameObject;
			if (padre!=null) {
			if (padre.transform.parent!=null) {
				if (padre.transform.parent.gameObject!=null) {
					if (rocarota!=null)
					rocarota.transform.localScale=new Vector3(this.transform.parent.localScale.x*this.transform.parent.parent.localScale.x,this.transform.parent.localScale.y*this.transform.parent.parent.localScale.y,this.transform.parent.localScale.z*this.transform.parent.parent.localScale.z);
			}
			}
			else 	
			{if (rocarota!=null)
			rocarota.transform.localScale=new Vector3(this.transform.parent.localScale.x,this.transform.parent.localScale.y,this.transform.parent.localScale.z);
			}
			
			OcultaRecurso();
			
			}
		}
		else {
			if (rocarota!=null) 
			rocarota.transform.localScale=new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z);
			OcultaRecurso();
			}
		
		// Restored so that, once MuestraRecurso shows the object again, it takes the full initial
		// damage to break.
		escudo=escudoinicial;
		
		// borra el icono
		Icono scripticono=this.gameObject.GetComponent<Icono>();
		if (scripticono!=null) scripticono.OcultaIcono3d();
	}

	public void OcultaRecurso() {
	if (REGENERArecurso==true) {
		indiceobjetooculto=moduloscomunes.CreaObjetoOcultoEnArray(this.gameObject);
		// Renderers and colliders are hidden only when moduloscomunes returns an index of 0 or
		// more.
		if (indiceobjetooculto>-1) {
		SetRendererEnabled(false);
			if (micolliders!=null) {
			foreach (Collider item in micolliders) {
			item.enabled=false;
				}	
			}
		}
	// Needs an Icono component here whenever REGENERArecurso is true.
	this.gameObject.GetComponent<Icono>().guiON=false;
	}
	else {
	Destroy(this.gameObject);
	}
	OCULTO=true;
	}
	
	/// <summary>
	/// Re-enables every cached renderer and collider and clears OCULTO, so the next break drops
	/// resources again.
	/// </summary>
	public void MuestraRecurso() {
		SetRendererEnabled(true);
	
		if (micolliders!=null) {
			foreach (Collider item in micolliders) {
			item.enabled=true;
			}	
		}
	OCULTO=false;
	}
	
	void SetRendererEnabled(bool enableRenderer)
	{
    for( int i = 0; i < currentRenderers.Length; ++i )
        currentRenderers[ i ].enabled = enableRenderer;
	}


} //FIN CLASS
