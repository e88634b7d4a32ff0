using UnityEngine;
using UnityEngine.UI;

public class WellInfo : MonoBehaviour 
{
    //This is a public variable for the well SIZE
    [Header("Well Size")]
    public float wellSize = 1f;
    //This is a public variable for the well MAX SIZE
    public float wellMaxSize = 5;
    //This is a public variable for the well MIN SIZE
    public float wellMinSize = 0.5f;
    //This is a public int that determines the cost of making a gravity well
    [Space(2)]
    public int wellCost;
    //This is a variable of what the scroll wheel is doing
    float scroll;
    //this is a variable that references the well size text
    public Text wellSizeText;

    void Update()
    {
        //This sets the scroll float variable to the mouse scroll wheel
        scroll = Input.GetAxisRaw("Mouse ScrollWheel");
        // The cost is computed before this frame's scroll, so it trails wellSize by a frame.
        // RoundToInt rounds halves to even, so 2.5 gives a cost of 1.
        wellCost = Mathf.RoundToInt(wellSize) - 1;
        //This is a method to detect what the mouse scroll wheel is doing
        CheckWellSize();
    }

    //This is a method called which will monitor the mouse wheel to know if it is up or down
    void CheckWellSize()
    {
        //If the mouse wheel is scrolled up, it adds .5f to the well size
        if (scroll > 0)
        {
            // One scroll notch always adds 0.5, whatever the scroll magnitude.
            wellSize += .5f;
        }
        //If the mouse wheel is scroll down, it subtracts .5f to the well size
        else if (scroll < 0)
        {
            wellSize -= .5f;
        }
        //If the well becomes larger than the max radius, keep it as the max radius
        if (wellSize > wellMaxSize)
        {
            // With the defaults, wellSize stays between 0.5 and 5.
            wellSize = wellMaxSize;
        }
        //If the well becomes smaller than the min radius, keep it as the min radius
        else if (wellSize < wellMinSize)
        {
            wellSize = wellMinSize;
        }
        wellSizeText.text = wellSize.ToString();
    }
}
