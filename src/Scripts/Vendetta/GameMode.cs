using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMode : MonoBehaviour
{
    public Player player;
    public PeopleController people;
    public VendingMachine vending;
    public Leg leg;
    public bool isGamePaused = false;

    public Canvas gameOver;

    private float startTime; //time of game start

    private bool kicked = false;
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, staff stop peeking and no loss is checked.
        if(!isGamePaused)
        {
            people.RunRandomStaffPeaking();

            // A loss needs both: the leg is showing and at least one staff member's visibility is
            // above half.
            if(leg.IsLegging() && people.WatchingCount() >= 1)
            {
                Instantiate(gameOver);
            } 

        }
        
        
    }
}
