/*
 * ToMenu loads the scene at build index 2.
 */
using UnityEngine;

public class Credits_Helper : MonoBehaviour
{
    public void ToMenu()
    {
        Application.LoadLevel(2);
    }
}
