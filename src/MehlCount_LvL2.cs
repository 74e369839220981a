using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices.ComTypes;


public class MehlCount_LvL2 : MonoBehaviour
{
    

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads or changes.
    /// </summary>
    public static int mehlAmount = 1;

    private Text mehlText;
    // Start is called before the first frame update
    void Start()
    {
        mehlText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        mehlText.text = mehlAmount.ToString();
    }
}
