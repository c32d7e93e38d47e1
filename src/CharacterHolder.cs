/*
 * Shows one character slot as locked or unlocked. Initialize reads Unlocked and applies the
 * matching button caption, the tint on background and sprite, and the animator state. Unlocked
 * must be set before Initialize runs, because nothing reapplies the look when the flag changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CharacterHolder : MonoBehaviour
{
    public bool Unlocked;
    public Color UnlockedColor;
    public Color LockedColor;

    public Text nameLabel;

    [SerializeField]
    public String Name = String.Empty;
    public int Level = 1;
    public Text levelIndicator;
    public Text Upgrade_Unlock;
    public Image skillIcon;

    public Image Background;
    public Image Sprite;
    public Animator Animator;


    public void Initialize()
    {
        if(Unlocked)
        {
            Unlock();
        }
        else
        {
            Lock();
        }
    }


    void Lock()
    {
        Upgrade_Unlock.text = "Unlock";
        Background.color = LockedColor;
        Sprite.color = LockedColor;
        Animator.enabled = false;
    }

    void Unlock()
    {
        Upgrade_Unlock.text = "Upgrade";
        Background.color = UnlockedColor;
        Sprite.color = UnlockedColor;
        Animator.enabled = true;
    }
}
