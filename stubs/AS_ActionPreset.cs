// Replacement for the action-camera kit's preset base (AS_ActionPreset), written from AP_BulletFollowPreset: the base
// bodies keep the camera's hit and detection flags.
using UnityEngine;

public class AS_ActionPreset : MonoBehaviour {
	public AS_ActionCamera ActionCam;

	public virtual void Shoot(GameObject bullet)
	{
		ActionCam.HitTarget = false;
		ActionCam.Detected = false;
	}

	public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.Detected = true;
	}

	public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.Detected = true;
	}

	public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.HitTarget = true;
	}
}
