/*
 * Holds the live items the effects need but do not own. EffectsManager reads ChargerItem's
 * currentLifeTime as the number of energy units a charger pick-up credits.
 */
using UnityEngine;

public class ItemsRef : MonoBehaviour
{
	public Item ChargerItem;
}
