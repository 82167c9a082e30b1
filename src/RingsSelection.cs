/*
 * Marks one ring active and every other owned ring as usable. The saved choice is restored on
 * start, and the new choice is saved when a ring sends ActivateRing.
 */
using UnityEngine;

public class RingsSelection : MonoBehaviour {
	
	public RingitemInStore[] rings;
	
	void Start () {
		int activeRing = 0;
		if(PlayerPrefs.HasKey("ActiveRing")) {
			activeRing = PlayerPrefs.GetInt("ActiveRing");
		}
		for(int i = 0; i < rings.Length; i++) {
			// The array index, not the ring's ID, is compared with the saved value. Unowned rings
			// keep their price label.
			if(i == activeRing) {
				rings[i].setActive();
			}
			else{
				if(rings[i].purchased) {
					rings[i].setInActive();
				}
			}
		}
	}
	
	void ActivateRing(int index) {
		for(int i = 0; i < rings.Length; i++) {
			if(i == index) {
				rings[i].setActive();
			}
			else{
				if(rings[i].purchased) {
					rings[i].setInActive();
				}
			}
		}
		PlayerPrefs.SetInt("ActiveRing", index);
	}
}
