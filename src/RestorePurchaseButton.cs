using UnityEngine;

/// <summary>
/// If player has already buy the full vesion then this button
/// destroys itself
/// </summary>
public class RestorePurchaseButton : MonoBehaviour 
{
	void Start()
	{
		
	}
	
	void FixedUpdate()
	{
		// Checked every step, so the button disappears as soon as the full version becomes owned,
		// including after a restore.
		if( MonoSingletonPersistent<PurchaseHandler>.GetInstance().HasFullVersion )
		{
			Destroy( this.gameObject );	
		}
	}
	
	public void OnClick()
	{
		MonoSingletonPersistent<PurchaseHandler>.GetInstance().RestorePurchase();
	}
}
