/*
 * Drives the camera through Animator states and hands it over to player-controlled orbiting and
 * panning. Init must run first, because it fetches the components the other methods use and
 * subscribes FollowToBattle to OnGoBattle; OnDisable removes that subscription.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    CameraOrbit camOrbit;
    CameraMove camMove;

    Animator anim;

    public void Init()
    {
        camOrbit = GetComponent<CameraOrbit>();
        camMove = GetComponent<CameraMove>();

        anim = GetComponent<Animator>();

        // Both scripts are disabled first so they do not move the camera or its target while the
        // opening animation plays; FreeCam turns them back on.
        SetFreeCam(false);
        ShowOpponents();
        Subscribe();
    }

    void Subscribe()
    {
        EventsManager.OnGoBattle += FollowToBattle;
    }

    void UnSubscribe()
    {
        EventsManager.OnGoBattle -= FollowToBattle;
    }

    private void OnDisable()
    {
        UnSubscribe();
    }

    public void ShowOpponents()
    {
        anim.Play("ShowOpponents");
    }

    public void PrepareToBatle()
    {
        EventsManager.PrepareToBattle();
    }

    public void FollowToBattle()
    {
        anim.Play("FollowToBattle");
    }

    public void SetFreeCam(bool activate)
    {
        camOrbit.enabled = activate ;
        camMove.enabled = activate ;
    }

    public void FreeCam()
    {
        SetFreeCam(true);
        EventsManager.OnFreeCam();
    }
}
