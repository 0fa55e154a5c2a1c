/*
 * Pulses the colour of a SpriteRenderer or a UI Image, and can also bob and scale its transform.
 * Update works on a timer of frecuencia seconds: each tick it asks CompruebaValorTexto whether a
 * protagonist stat crosses porcentajeminimoparaparpadeo and, if so, sets ACTIVO and steps the
 * brightness. FixedUpdate moves and scales the object only while ACTIVO is true, and Update never
 * clears it, so the motion continues until DesActivaParpadeo is called. The stat checks and the
 * info-window coroutine read and write flags shared through VariablesGlobales.
 */
using UnityEngine;
using System.Collections; 
using UnityEngine.SceneManagement; 
public class parpadeosprite : MonoBehaviour
{
public bool esunaimagen;
SpriteRenderer sprit1;
UnityEngine.UI.Image sprit1IMAGEN;
float contador;
float colorcito;
public int coloret;
public bool layerUI;
bool subiendo = true;
float coloret2;
public float frecuencia = 0.08f;
public float velocidad = 0.15f;
public bool parpadeo = true;
public float factorScale = 0.01f;
public float maxScale = 0.1f;
bool aumentascale = true;
float desiredScale;
float originalScale;
float contadors;
public bool escalado;
float escalax;
float escalay;
public bool oscilacion;
public float oscilacionmaxx;
public float oscilacionmaxy = 0.1f;
public float oscilacionvelx;
public float oscilacionvely = 0.01f;
float oscilacionacely;
float oscilacionacelx;
bool aumentaoscilacion = true;
public int tipodedatoquecondicionasiparpadea;
public int porcentajeminimoparaparpadeo;
public bool ACTIVO;
void Start()
{
// Only the component picked by esunaimagen is fetched, and every later colour write branches on
// the same flag, so it must not change after Start.
if(esunaimagen==true)
{
sprit1IMAGEN = GetComponent<UnityEngine.UI.Image>();
}
else
{
sprit1 = GetComponent<SpriteRenderer>();
if (layerUI == true)
{
sprit1.sortingLayerName = "UI"; 
}
}
if(escalado==true)
{
desiredScale = 1.01f;
aumentascale = true;
originalScale = transform.localScale.x;
}
if(oscilacion==true)
{
// Whenever oscilacion is on, both inspector limits are replaced by random values between 0.2 and
// 0.4.
oscilacionmaxy = UnityEngine.Random.Range(0.2f, 0.4f);
oscilacionmaxx = UnityEngine.Random.Range(0.2f, 0.4f);
}
}
void FixedUpdate()
{
if(ACTIVO==false)
{
return;
}
if (oscilacion == true)
{
if(aumentaoscilacion==true)
{
#region y
if (oscilacionmaxy > 0f)
{
// oscilacionacely acts as a velocity: it grows by oscilacionvely each fixed step and the object
// moves by velocity × deltaTime, so the bob eases and reverses once the velocity passes
// ±oscilacionmaxy.
oscilacionacely = oscilacionacely + oscilacionvely;
transform.Translate(new Vector3(0, oscilacionacely * Time.deltaTime));
if (oscilacionacely > oscilacionmaxy)
{
aumentaoscilacion = false;
}
}
#endregion
}
else
{
if (oscilacionmaxy > 0f)
{
oscilacionacely = oscilacionacely - oscilacionvely;
transform.Translate(new Vector3(0, oscilacionacely * Time.deltaTime));
if (oscilacionacely < -oscilacionmaxy)
{
aumentaoscilacion = true;
oscilacionmaxy = UnityEngine.Random.Range(0.2f, 0.4f);
}
}
}
// The x axis shares aumentaoscilacion with y, so whichever velocity crosses its limit first
// reverses both; a limit of zero or less disables that axis.
if (aumentaoscilacion == true)
{
if (oscilacionmaxx > 0f)
{
oscilacionacelx = oscilacionacelx + oscilacionvelx;
transform.Translate(new Vector3(oscilacionacelx * Time.deltaTime, 0));
if (oscilacionacelx > oscilacionmaxx)
{
aumentaoscilacion = false;
}
}
}
else
{
if (oscilacionmaxx > 0f)
{
oscilacionacelx = oscilacionacelx - oscilacionvelx;
transform.Translate(new Vector3(oscilacionacelx * Time.deltaTime, 0));
if (oscilacionacelx < -oscilacionmaxx)
{
aumentaoscilacion = true;
oscilacionmaxx = UnityEngine.Random.Range(0.2f, 0.4f);
}
}
}
}
if (escalado == true)
{
if (aumentascale == true)
{
// With the defaults (factorScale 0.01, maxScale 0.1), the scale is multiplied by 1.01 for about
// ten fixed steps, roughly 1.1 overall, then divided back over as many steps.
contadors = contadors + factorScale;
escalax = transform.localScale.x * desiredScale;
escalay = transform.localScale.y * desiredScale;
transform.localScale = new Vector3(escalax, escalay, transform.localScale.z);
if (contadors > maxScale)
{
aumentascale = false;
contadors = 0;
}
}
else
{
contadors = contadors + factorScale;
escalax = transform.localScale.x / desiredScale;
escalay = transform.localScale.y / desiredScale;
if (!float.IsNaN(escalax))
{
transform.localScale = new Vector3(escalax, escalay, transform.localScale.z);
}
if (contadors > maxScale)
{
aumentascale = true;
contadors = 0;
}
}
}
}
bool CompruebaValorTexto()
{
// Returns false when the threshold is zero or less, when there is no protagonist, or for any type
// other than 1 to 4. Types 1, 2 and 4 blink when the stat is below the threshold; type 3 blinks
// when WCStat is above it.
if(porcentajeminimoparaparpadeo>0)
{
switch(tipodedatoquecondicionasiparpadea)
{
case 1:
if(VariablesGlobales.protagonista!=null&&VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().HungerStat.currentValue<porcentajeminimoparaparpadeo)
{
return true;
}
return false;
case 2:
if (VariablesGlobales.protagonista != null && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ThirstStat.currentValue < porcentajeminimoparaparpadeo)
{
return true;
}
return false;
case 3:
if (VariablesGlobales.protagonista != null && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.currentValue > porcentajeminimoparaparpadeo)
{
return true;
}
return false;
case 4:
if (VariablesGlobales.protagonista != null)
                {
                    float valorcito = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue;
                    { 
 
                        // Case 4 has side effects on every check, that is every frecuencia
                        // seconds. While the day is not ending, stamina is under 79, the hour is
                        // past 9 and MOSTRADOSLATIDOSHOY is false, the first hit opens info window
                        // 3 and sets MOSTRADAINFO3, and each later hit plays the low-energy sound.
                        if (VariablesGlobales.FINALIZANDODIA==false) //SI NO ESTAMOS FINALIZANDO DIA, QUE NO
                        {
                            if (VariablesGlobales.MOSTRADAINFO3 == false)
                            {
                                if (valorcito < 79f)
                                {
                                    if (VariablesGlobales.MOSTRADOSLATIDOSHOY == false && VariablesGlobales.HORAGAME > 9)
                                    {
                                        StartCoroutine(MuestraInfoWindow(3));
                                        moduloscomunes.PlaySoundEnergiaBaja();
                                        VariablesGlobales.MOSTRADAINFO3 = true;
                                    }
                                }
                            }
                            else
                            {
                                if (valorcito < 79f)
                                {
                                    if (VariablesGlobales.HORAGAME > 9 && VariablesGlobales.MOSTRADOSLATIDOSHOY == false)
                                    {
                                        moduloscomunes.PlaySoundEnergiaBaja(); //SONIDO
                                    }

                                }
                            }
                        }

                    if (valorcito < porcentajeminimoparaparpadeo)
                    {
                        return true;
                    }
                   }
                }
                return false;
        }
    }
    return false;
}


IEnumerator MuestraInfoWindow(int numeroinfo)
{
// The window appears only once the cursor is hidden; numbers other than 3 and 7 show nothing.
yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO == true);
switch (numeroinfo)
{
case 3:
VariablesGlobales.INFOWindow03.GetComponent<Devdog.General.UI.UIWindow>().Show();
break;
case 7:
VariablesGlobales.INFOWindow07.GetComponent<Devdog.General.UI.UIWindow>().Show();
break;
}
}
public void ActivaParpadeo()
{
ACTIVO = true;
}
public void DesActivaParpadeo()
{
ACTIVO = false;
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(255, 255, 255, 255); 
}
else
{
sprit1.color = new Color(255, 255, 255, 255);
}
}
void Update()
{
// With parpadeo off, the condition check is skipped too, so ACTIVO can then only be set through
// ActivaParpadeo.
if(parpadeo==false)
{
return;
}
contador = contador + Time.deltaTime;
if (contador > frecuencia)
{
contador = 0;
if (CompruebaValorTexto() == false)
{
// The int overload excludes the maximum, so while the condition fails there is a 1 in 50 chance
// per tick of overwriting the RGB channels, keeping alpha.
if(UnityEngine.Random.Range(0,50)==0)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(255, 255, 255, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(255, 255, 255, sprit1.color.a);
}
}
return;
}
ACTIVO = true;
if (subiendo == true)
{
// colorcito rises by 0.1 per tick until it passes 1, then falls until it drops under 0.4, so
// brightness cycles between about 0.3 and 1.1.
colorcito = colorcito + 0.1f;
if (colorcito > 1)
{
subiendo = false;
if (coloret == 0)
{
// The int overload returns 0 to 6, so tint 7 is reached only through a coloret of 7; a new tint is
// picked at each peak.
coloret2 = UnityEngine.Random.Range(0, 7);
}
else
{
coloret2 = coloret;
}
velocidad = UnityEngine.Random.Range(0.18f, 0.15f);
}
}
else
{
colorcito = colorcito - 0.1f;
if (colorcito < 0.4f)
{
subiendo = true;
}
}
if (coloret2 == 0)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, colorcito, colorcito, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, colorcito, colorcito, sprit1.color.a);
}
}
if (coloret2 == 1)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, colorcito, 0, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, colorcito, 0, sprit1.color.a);
}
}
if (coloret2 == 2)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, 0, colorcito, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, 0, colorcito, sprit1.color.a);
}
}
if (coloret2 == 3)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(0, colorcito, colorcito, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(0, colorcito, colorcito, sprit1.color.a);
}
}
if (coloret2 == 4)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(0.2f, colorcito, colorcito, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(0.2f, colorcito, colorcito, sprit1.color.a);
}
}
if (coloret2 == 5)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, 0.4f, colorcito, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, 0.4f, colorcito, sprit1.color.a);
}
}
if (coloret2 == 6)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, colorcito, 0.6f, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, colorcito, 0.6f, sprit1.color.a);
}
}
if (coloret2 == 7)
{
if(esunaimagen==true)
{
sprit1IMAGEN.color = new Color(colorcito, 0f, 0f, sprit1IMAGEN.color.a);
}
else
{
sprit1.color = new Color(colorcito, 0f, 0f, sprit1.color.a);
}
}
}
}
}
