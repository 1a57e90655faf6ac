/*
 * A bullet hit here activates LevelFail, plays audio at the impact point, then runs the base hit
 * handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Dont_Hit_Body : AS_BulletHiter {

    public GameObject LevelFail;

    public override void OnHit (RaycastHit hit, AS_Bullet bullet)
    {
        LevelFail.SetActive (true);

        AddAudio (hit.point);

        base.OnHit (hit, bullet);
    }
}
