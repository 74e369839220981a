using UnityEngine;
using UnityEngine.UI;
public class MehlCountP2_LVL1 : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by all instances and not reset when the scene reloads.
    /// </summary>
    public static int mehlAmountP2 = 1;
    private Text mehlTextP2;
    // Start is called before the first frame update
    void Start()
    {
        mehlTextP2 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        mehlTextP2.text = mehlAmountP2.ToString();
    }
}
