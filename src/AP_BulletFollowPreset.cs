/*
 * Moves the action camera through a bullet's flight. On firing it follows the bullet from behind.
 * On first detection and on target detection it moves beside the bullet and calls ActionBullet and
 * the slow-motion methods. On a hit it stops following and looks at the target. Each handler
 * returns at once when ActionCam is unset, which also skips the base call.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset {
    public float ZoomMulti = 1;

    #region Shoot
    public override void Shoot(GameObject bullet)
    {
        if (!ActionCam)
            return;
        // FirstDetected only reframes while InAction is false, and this resets it on every shot.
        ActionCam.InAction = false;
        ActionCam.ObjectLookAt = bullet;
        ActionCam.ObjectFollowing = bullet;
        // With ZoomMulti 1 the camera sits one unit behind the bullet along its forward axis.
        ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward * ZoomMulti, false);
        base.Shoot(bullet);
    }
    #endregion

    #region Detect

    public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (!ActionCam)
            return;
        if (!ActionCam.InAction)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.Follow = true;
            // The offset is ZoomMulti to the bullet's right and twice ZoomMulti behind it, so
            // ZoomMulti 2 gives 2 right and 4 back.
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * 2 * ZoomMulti, false);
            ActionCam.ActionBullet(10);
            ActionCam.SlowmotionNow(0.1f, 10);
        }
        base.FirstDetected(bullet, target, point);
    }

    public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (!ActionCam)
            return;
        // The block is skipped once HitTarget is set, so later detections leave the framing alone.
        if (!ActionCam.HitTarget)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.ActionBullet(10);
            ActionCam.Slowmotion(0.01f, 2);
            ActionCam.Follow = true;
            // This pulls back only one ZoomMulti, closer than FirstDetected does, and passes the
            // camera's own Detected flag through.
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * ZoomMulti, ActionCam.Detected);

        }
        base.TargetDetected(bullet, target, point);
    }

    #endregion

    #region Hit

    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (!ActionCam)
            return;
        ActionCam.Follow = false;
        ActionCam.ObjectFollowing = null;
        ActionCam.ObjectLookAt = target.gameObject;
        ActionCam.ActionBullet(3);
        ActionCam.Slowmotion(0.05f, 1.5f);
        // The camera stays at its current position, now passing true, while the look target
        // switches to the object that was hit.
        ActionCam.SetPosition(ActionCam.transform.position, true);
        base.TargetHited(bullet, target, point);
    }

    #endregion
}
