/*
 * SkipToIntro loads the scene named "Logo".
 */
using UnityEngine;

public class TouchAndSkipToScene : MonoBehaviour
{
    public void SkipToIntro()
    {
        Application.LoadLevel("Logo");
    }

}
