/*
 * Drives a peek cycle in which one randomly chosen Staff at a time leans out, stays out, leans
 * back in, and then a new one is picked after a pause. RunRandomStaffPeaking is meant to be called
 * each frame. It advances the state machine only once the current Staff reports its lean animation
 * finished, so each state handler runs once per completed lean. WatchingCount reads every Staff's
 * visibility to report how many are leaned far enough to see the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeopleController : MonoBehaviour
{
    public List<Staff> people;

    Staff currentStaff;

    PeakingStates staffState;

    float nextPeakTime;
    float stayPeakingTime;

    /// <summary>
    /// Bounds in seconds for the pause before the next peek, drawn each cycle in HandleLeanInState.
    /// </summary>
    float maxWaitTime = 3f, minWaitTime = 1f;
    /// <summary>
    /// Both bounds are 3, so a peek always stays out for 3 seconds.
    /// </summary>
    float maxOutTime = 3f, minOutTime = 3f;

    // Start is called before the first frame update
    void Start()
    {
        currentStaff = RandomPerson();
        staffState = PeakingStates.WAIT;
    }
    private void SetLeanAngle(GameObject person, float angle)
    {
        person.transform.rotation = new Quaternion(person.transform.rotation.x,
                                                   person.transform.rotation.y,
                                                   angle,
                                                   person.transform.rotation.w);
    }
    public void LeanOut(int personIndex)
    {
        // Out-of-range indices are pinned to the ends of the list; for example, -1 becomes 0.
        int index = Mathf.Clamp(personIndex, 0, people.Count - 1);
        people[index].LeanOut();
    }
    public void LeanIn(int personIndex)
    {
        int index = Mathf.Clamp(personIndex, 0, people.Count - 1);
        people[index].LeanIn();
    }
    public bool FinishedLean(int personIndex)
    {
        int index = Mathf.Clamp(personIndex, 0, people.Count - 1);
        return people[index].finishedLean;
    }
    public int PeopleCount()
    {
        return people.Count;
    }
    public int WatchingCount()
    {
        int count = 0;
        foreach(Staff person in people)
        {
            // A Staff counts as watching once it is past half of its full lean.
            if(person.PlayerVisability() > 0.5)
                count++;
        }
        return count;
    }
    public Staff RandomPerson()
    {
        // The int overload excludes the upper bound, so any index from 0 to Count - 1 can come
        // back, including the Staff just used.
        return people[Random.Range(0, people.Count)];
    }
    public void RunRandomStaffPeaking()
    {
        if (currentStaff.finishedLean)
        {
            switch (staffState)
            {
                case PeakingStates.WAIT:
                    HandleWaitState();
                    break;

                case PeakingStates.LEAN_OUT:
                    HandleLeanOutState();
                    break;

                case PeakingStates.LEAN_IN:
                    HandleLeanInState();
                    break;
            }
        }
    }

    void HandleWaitState()
    {
        if(currentStaff.isPeakingOut)
        {
            if (Time.time >= stayPeakingTime)
            {
                currentStaff.LeanIn();
                staffState = PeakingStates.LEAN_IN;
            }
        }
        else
        {
            // nextPeakTime starts at 0, so the first Staff leans out on the first call.
            if (Time.time >= nextPeakTime)
            {
                currentStaff.LeanOut();
                staffState = PeakingStates.LEAN_OUT;
            }
        }
        
    } 

    void HandleLeanOutState()
    {
        // This runs only after the lean-out has finished, so the stay timer counts from full lean,
        // not from the start of the lean.
        staffState = PeakingStates.WAIT;
        stayPeakingTime = Time.time + Random.Range(minOutTime, maxOutTime);
    }
    void HandleLeanInState()
    {
        staffState = PeakingStates.WAIT;
        nextPeakTime = Time.time + Random.Range(minWaitTime, maxWaitTime);
        // The next Staff is picked only after the lean-in completes, which keeps one Staff moving
        // at a time.
        currentStaff = RandomPerson();
    }
}
