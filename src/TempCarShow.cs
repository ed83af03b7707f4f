/*
 * Keeps TempCar hidden until an object tagged Player enters this trigger, then shows it.
 */
using UnityEngine;

public class TempCarShow : MonoBehaviour
{
    public GameObject TempCar;

    void Start()
    {
        TempCar.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            TempCar.SetActive(true);
        }
    }
}
