/*
 * Animates one staff member leaning out to a tilt taken from its starting rotation and back to
 * upright, and reports how far it is leaned. LeanOut and LeanIn set the goal and restart the
 * timer. Update then moves the raw quaternion z component toward the goal on each unpaused frame
 * and sets finishedLean when it comes within 0.002.
 */
using UnityEngine;

public class Staff : MonoBehaviour
{
    public bool isPeakingOut = false;
    public bool finishedLean = true;
    //determines position targetAngle is left or right
    float targetAngle = 0f;
    float fromAngle = 0f;

    float leanAngle;
    float leanSpeed = 0.8f;
    float startTime;

    GameMode gameMode;
    void Awake()
    {
        gameMode = (GameMode)FindObjectOfType(typeof(GameMode));
    }
    // Start is called before the first frame update
    void Start()
    {
        // The initial z tilt from the scene becomes the full-lean target before the Staff is
        // straightened.
        leanAngle = transform.rotation.z;
        SetLeanAngle(0f);
    }

    // Update is called once per frame
    void Update()
    {
        if(!gameMode.isGamePaused)
        {
        if (Mathf.Abs(transform.rotation.z - targetAngle) > 0.002f)
        {
            float lerpTime = (Time.time - startTime) * leanSpeed;
            // Progress grows at leanSpeed per second divided by the lean size; with leanAngle 0.2
            // the move completes in 0.25 seconds, since Lerp clamps values past 1.
            float perc = lerpTime / Mathf.Abs(leanAngle);
            // For a negative lean, the magnitudes are interpolated and the result is negated.
            if (Mathf.Abs(targetAngle) == targetAngle && Mathf.Abs(fromAngle) == fromAngle)
                SetLeanAngle(Mathf.Lerp(fromAngle, targetAngle, perc));
            else
                SetLeanAngle(-Mathf.Lerp(Mathf.Abs(fromAngle), Mathf.Abs(targetAngle), perc));


            if (Mathf.Abs(transform.rotation.z - targetAngle) < 0.002f)
            {
                SetLeanAngle(targetAngle);
                finishedLean = true;

                if (targetAngle == 0f)
                    isPeakingOut = false;
            }
        }
        }
    }
    private void SetLeanAngle(float angle)
    {
        transform.rotation = new Quaternion(transform.rotation.x,
                                            transform.rotation.y,
                                            angle,
                                            transform.rotation.w);
    }
    public void LeanOut()
    {
        fromAngle = transform.rotation.z;
        targetAngle = leanAngle;
        startTime = Time.time;
        isPeakingOut = true;
        finishedLean = false;
    }
    public void LeanIn()
    {
        fromAngle = transform.rotation.z;
        targetAngle = 0f;
        startTime = Time.time;
        finishedLean = false;
    }
    public float PlayerVisability()
    {
        // Gives 0 when upright and 1 at full lean; for example, leanAngle 0.2 and z 0.12 give 0.6.
        return (1 / Mathf.Abs(leanAngle)) * Mathf.Abs(transform.rotation.z);
    }
}
