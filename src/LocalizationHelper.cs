using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LocalizationHelper : MonoBehaviour
{
    [Tooltip("The drop down box to populate with flags")]
    public Dropdown dropDown;

    [Tooltip("The flags of the languages that our game supports")]
    public Sprite[] flags;


    void Start()
    {
        dropDown.ClearOptions();

        List<Dropdown.OptionData> list = new List<Dropdown.OptionData>();

        foreach (Sprite s in flags)
        {

            // text (string) name of item- we strip out the pre-fixing integer (i.e. 1.en)
            var name = s.name;
            // The text after the first dot becomes the label, so "1.en" gives "en". A name with no
            // dot is used whole. The flags array order sets the dropdown order.
            var i = s.name.IndexOf('.');

            if (i >= 0)
            {
                name = name.Substring(i + 1);
            }

            // create the dropdown item and add it to the list
            Dropdown.OptionData o = new Dropdown.OptionData(name, s);

            list.Add(o);
        }

        // Add the options to the drop down
        dropDown.AddOptions(list);
    }
}
