/*
 * Sets the achievements menu title from entry 3399 of the global text table.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuAchievements : MonoBehaviour
{
	public Text nameachievement;
	public Text title;

	public void ActualizaMenu()
	{
		title.text=VariablesGlobales.TEXT[3399];
		
	}
}
