// Stand-in for the sniper kit (an asset-store package): the bullet, the base of every part a bullet
// can hit, and the gun's crosshair. There is no sound device here, so a hit plays no sound.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
}

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}
	
	public void AddAudio(Vector3 point)
	{
	}
}

public class Gun : MonoBehaviour
{
	public Texture2D CrosshairImg;
}
