/*
 * Receives the animator's HitTarget and BowShot events and passes them to the PlayerController
 * singleton; nothing happens while no instance exists.
 */
using UnityEngine;

namespace Survival {
	public class PlayerAnimatorListener : MonoBehaviour {
	
		Animator anim;
		
		// Use this for initialization
		void Start () {
			anim = GetComponent<Animator>();
		}
		
		public void HitTarget() {
			if(PlayerController.Instance != null)
				PlayerController.Instance.HitTarget();
		}

		public void BowShot() {
			if (PlayerController.Instance != null)
				PlayerController.Instance.BowShot();
		}
	}
}
