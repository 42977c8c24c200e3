/*
 * Turns a held touch on the vending machine into a kick. A touch that begins on the machine shows
 * the leg and starts a timer, and while the touch is held the leg shakes around its start
 * position. On release, a thrown leg is spawned and pushed toward ThrowTarget with a force scaled
 * by hold time, and the machine is given the same fraction. Spawned legs are queued with a destroy
 * time and removed in order. GameMode reads IsLegging, the leg's visibility, to decide game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Leg : MonoBehaviour
{
    [Header("Spazz")]
    public float startingSpazzFactor = 0.01f;
    public float spazzIncrease = 10f;
    public float maxSpazzFactor = 0.05f;

    [Header("Leg")]
    public float minLegForce = 300;
    public float maxLegForce = 3000;
    public float timeForMaxLegForce = 3f;

    private Vector3 origin;
    private float startTime;
    private float spazzFactor;
    private float itemLife = 2f;

    private Camera PlayerCamera;
    private float maxTraceDistance;
    private Renderer legRenderer;

    private Queue<GameObject> spawnItems = new Queue<GameObject> ();
    private Queue<float> despawnTimes = new Queue<float>();
    [Header("Objects")]
    public GameObject ThrowTarget;
    public GameObject ThrowableLeg;
    public VendingMachine VendingMachine;
    public GameObject Player;
    public GameMode gameMode;

    void Awake()
    {
        origin = transform.position;
        PlayerCamera = Player.GetComponent<Camera>();
        // Raycasts reach twice the distance from the player to the machine.
        maxTraceDistance = Vector3.Distance(Player.transform.position, VendingMachine.gameObject.transform.position) * 2;
        legRenderer = gameObject.GetComponent<Renderer>();
    }
    void Start()
    {
        gameMode = (GameMode)FindObjectOfType(typeof(GameMode));
    }
    // Update is called once per frame
    void Update()
    {
        if(!gameMode.isGamePaused)
        {
        // Only the first touch is read.
        if(Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            bool touchingVendor = IsTouchingVendingMachine(touch);
            if(touchingVendor)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    legRenderer.enabled = true;
                    startTime = Time.time;
                    spazzFactor = startingSpazzFactor;
                }
                if (legRenderer.enabled)
                {
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        float timeFrac = CalculateTimeFrac((Time.time - startTime), timeForMaxLegForce);
                        float kickForce = CalculateKickForce(timeFrac);
                        ReleaseKick(kickForce, timeFrac);
                    }
                    else
                    {
                        //fun shake
                        spazzFactor = Mathf.Min(spazzIncrease * (Time.time - startTime), maxSpazzFactor);
                        // spazzFactor hits its 0.05 cap after 0.005 seconds of holding; resetting
                        // to origin before each shake stops the offsets from building up.
                        gameObject.transform.position = origin;
                        iTween.ShakePosition(gameObject, new Vector3(spazzFactor, spazzFactor, spazzFactor), Time.deltaTime / 4f/*how quickly to shake*/);
                    }
                }
            }
            else
            {
                // Leaving the machine mid-hold hides the leg, so a later release there does not
                // kick.
                legRenderer.enabled = false;
            }
        }

        }
        // Despawning runs even while paused. Both queues are filled together and itemLife is
        // fixed, so the front holds the earliest time; at most one leg is removed per frame.
        if (despawnTimes.Count >= 1)
        {
            float despawnTime = despawnTimes.Peek();

            if (Time.time >= despawnTime)
            {
                despawnTimes.Dequeue();
                Destroy(spawnItems.Dequeue());
            }
        }
    }

    public void ReleaseKick(float force, float forceFrac)
    {
        Vector3 direction = Direction(gameObject.transform.position, ThrowTarget.transform.position);
        GameObject spawnedLeg = Instantiate(ThrowableLeg, transform.position, transform.rotation);
        spawnedLeg.GetComponent<Rigidbody>().AddForce(direction*force);
        legRenderer.enabled = false;
        this.VendingMachine.Kick(forceFrac);

        spawnItems.Enqueue(spawnedLeg);
        despawnTimes.Enqueue(Time.time + itemLife);
    }

    private bool IsTouchingVendingMachine(Touch touch)
    {
        Ray ray = PlayerCamera.ScreenPointToRay(touch.position);
        RaycastHit hit;
        // The ray starts at the player's position but uses the camera ray's direction for the
        // touch point.
        if (Physics.Raycast(Player.transform.position, ray.direction, out hit, maxTraceDistance))
        {
            if (hit.collider.gameObject == VendingMachine.gameObject)
            {
                return true;
            }
        }
        return false;
    }

    private Vector3 Direction(Vector3 from, Vector3 to)
    {
        return new Vector3(to.x - from.x, to.y - from.y, to.z - from.z).normalized;
    }

    private float CalculateKickForce(float timeFrac)
    {
        // For example, a 0.6 second hold gives fraction 0.2 and force 600, while a 0.05 second
        // hold gives 50, which is raised to the 300 minimum.
        return Mathf.Clamp(maxLegForce * timeFrac, minLegForce, maxLegForce); 
    }

    private float CalculateTimeFrac(float heldTime, float maxTime)
    {
        // Held time is capped at maxTime and scaled to a fraction from 0 to 1; holding for 3
        // seconds or more gives 1.
        return (1f/maxTime) * Mathf.Min(heldTime, maxTime);
    }

    public bool IsLegging()
    {
        return legRenderer.enabled;
    }
}
