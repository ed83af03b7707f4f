/*
 * Records this object's position and rotation every physics step, keeping about recordTime seconds
 * of history. While rewinding, it plays the frames back newest first, one per step, with the
 * rigidbody kinematic. Holding Return, or PressRewind with ReleaseRewind, drives it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeBody : MonoBehaviour
{
    private bool isRewinding = false;

    public GameObject RewindEffectVisual;

    public float recordTime = 5f;

    /// <summary>
    /// Index 0 is the newest frame.
    /// </summary>
    List<PointInTime> pointsInTime;

    Rigidbody rb;

    void Start()
    {
        RewindEffectVisual.SetActive(false);
        pointsInTime = new List<PointInTime>();
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            StartRewind();
        }

        if (Input.GetKeyUp(KeyCode.Return))
        {
            ReleaseRewind();
        }
    }
    public void PressRewind()
    {
        StartRewind();

    }
    public void ReleaseRewind()
    {
        RewindEffectVisual.SetActive(false);

        StopRewind();
    }

    void FixedUpdate()
    {
        if (isRewinding)
        {
            Rewind();
        }
        else
        {
            Record();
        }
    }

    void Rewind()
    {
        if (pointsInTime.Count > 0)
        {
            RewindEffectVisual.SetActive(true);
            // Each frame is removed as it is applied, so a rewind uses up the history it replays.
            PointInTime pointInTime = pointsInTime[0];
            transform.position = pointInTime.position;
            transform.rotation = pointInTime.rotation;
            pointsInTime.RemoveAt(0);
        }
        else
        {
            RewindEffectVisual.SetActive(false);

            StopRewind();
        }
    }

    void Record()
    {
        // With recordTime 5 and fixedDeltaTime 0.02 the cap is 250, so the list holds up to 251
        // frames before the oldest is dropped.
        if (pointsInTime.Count > Mathf.Round(recordTime / Time.fixedDeltaTime))
        {
            pointsInTime.RemoveAt(pointsInTime.Count - 1);
        }

        pointsInTime.Insert(0, new PointInTime(transform.position, transform.rotation));
    }

    public void StartRewind()
    {
        isRewinding = true;
        // Kinematic stops physics from fighting the replayed positions; velocity is not restored
        // when the rewind stops.
        rb.isKinematic = true;
    }

    public void StopRewind()
    {
        isRewinding = false;
        rb.isKinematic = false;
    }
}
