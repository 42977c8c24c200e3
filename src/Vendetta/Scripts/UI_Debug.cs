/*
 * Debug counter: each left mouse press adds one, and the text shows the count in green, switching
 * to a large red "ERROR" once it reaches 999.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Debug : MonoBehaviour
{
    public int numItems;
    public GameObject text;
    public Text itemText;
    public int fontBig;

    // Start is called before the first frame update
    void Start()
    {
        numItems = 0;
        itemText.text = "" + numItems;
    }

    // Update is called once per frame
    void Update()
    {
        // Logs the count every frame.
        Debug.Log(numItems);

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            numItems++;
            itemText.text = "" + numItems;
        }
        //GameOver
        if (numItems >= 999 )
        {
            itemText.text = "ERROR";
            itemText.fontSize = fontBig;
            itemText.color = Color.red;
        }
        else
        {
            itemText.color = Color.green;
            itemText.text = "" + numItems;
        }



    }
}
