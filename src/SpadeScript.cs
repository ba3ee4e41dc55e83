/*
 * While the spade sprite holds nothing, picks up the first enabled clay within 100 units. It
 * parents that clay under the sprite and plays "SpadeAnim2". ClayScript disables itself once
 * placed, so placed clay is not picked up again.
 */
using UnityEngine;

public class SpadeScript : MonoBehaviour {
	public GameObject[] clay;
	public Nastroj nastroj;
	public Transform SpadeSprite;
	// Use this for initialization
	void Start () {
	
	}

	bool _hasClay
	{
		get
		{
			// Any child under the sprite counts as carried clay.
			return SpadeSprite.childCount>0;
		}
	}

	void FixedUpdate () {
		if(!_hasClay)
		{
			foreach(GameObject g in clay)
			{
				ClayScript cs = g.GetComponent<ClayScript>();
				if(cs.enabled && Vector3.Distance(g.transform.position,SpadeSprite.position) < 100)
				{
					g.transform.parent = SpadeSprite;
					// The z offset of -1 draws the clay in front of the spade sprite.
					g.transform.localPosition = Vector3.zero + new Vector3(0,0,-1);
					gameObject.animation.Play("SpadeAnim2");
					if(audio!=null)
						if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						audio.Play();
					break;
				}
			}
		}
	}
}
