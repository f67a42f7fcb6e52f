// Stand-in for FingerGestures' TapGesture (served by no registry): the tapped object only. The host
// delivers a tap as FingerGestures does, with SendMessage("OnTap", gesture).
using UnityEngine;

public class TapGesture
{
    // The tapped GameObject; null on empty space.
    public GameObject Selection;
}
