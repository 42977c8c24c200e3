using UnityEngine;

public class VendingMachine : MonoBehaviour
{
    public int itemsInTray = 0;

    private float kickForce = 0f; //share of a whole kick not yet spent

    //forceFrac is the share of a full kick; each whole kick drops one item into the tray
    public void Kick(float forceFrac)
    {
        kickForce += forceFrac;
        // One item per call at most: 0.6 twice gives one item, with 0.2 left.
        if (kickForce >= 1f)
        {
            kickForce -= 1f;
            itemsInTray++;
        }
    }
}
