/*
 * Shows or hides a tile indicator by setting the Animator's "Display" bool. The Animator is taken
 * from this GameObject in Awake.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class TileIndicatorUIController : MonoBehaviour
{
    private Animator _animator;


    private void Awake() 
    {
        _animator = GetComponent<Animator>();
    }

    public void DisplayIndicator(bool display = true)
    {
        _animator.SetBool("Display", display);
    }
}
