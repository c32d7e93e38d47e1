/*
 * Spawns one of two prefabs at its own position and then destroys itself. Range(0, 5) on ints
 * yields 0 to 4, so momia1 appears four times in five and momia2 once in five.
 */
using System;
using UnityEngine;

public class MummyRandomizer : MonoBehaviour
{

    public GameObject momia1;
    public GameObject momia2;

    void Start()
    {
        int mummyNumber = UnityEngine.Random.Range(0, 5);
        if (mummyNumber == 1 || mummyNumber == 0 || mummyNumber == 2 || mummyNumber == 3)
        {
            Instantiate(momia1, transform.position, momia1.transform.rotation);
        }
        if (mummyNumber == 4)
        {
            Instantiate(momia2, transform.position, momia1.transform.rotation);
        }
        Destroy(gameObject);
    }

}
