using UnityEngine;

public class TankWeaponController : MonoBehaviour 
{
    public TankProjectile ProjectilePrefab;
    public Transform Nozzle;
    private Animation _animation;
	// Use this for initialization
	void Awake ()
	{
        _animation = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
        // A shot is accepted only while the firing animation is idle, so there is at most one shot
        // per animation.
        if(!_animation.isPlaying && Input.GetKeyDown(KeyCode.Space))
        {
            _animation.Play();
            Instantiate(ProjectilePrefab, Nozzle.position, Nozzle.rotation);
        }
	}
}
