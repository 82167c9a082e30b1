/*
 * Shows one achievement slot. Start maps the inspector-selected Type to the matching static
 * Achievement on AchievmentsManager and picks the gold or locked medal from IsObtained. For
 * achievements flagged isNew it also clones CameraMovement.TextMesh as a "NEW" label, which needs
 * CameraMovement's Awake to have run first, since that is where the template is set.
 */
using UnityEngine;

public class GetAchData : MonoBehaviour
{
	/// <summary>
	/// Unity stores the selected value as its integer, so inserting or reordering entries changes
	/// which achievement existing instances point at.
	/// </summary>
	public enum Type
	{
		ThumpsUp, MasterOfDeath, Hero, SpeedKing, FreeWay, HighWay, LuckyRing, MoneyMaster, HitChallangeChamp, Chairman
		, Underage, Rocky, Energyholic, MasterKey, NightWalker, TakeARide, Athletics, Skiplogist, DodgeMaster, Fugitive
		, BountyHunter, PiggyRing, ItemsLover, FirstStep, TheBoss, MultiMIllionere, ComboMan, FightClub, RockStar, PieceOfCake,
		PowerSaver, MIssionImpossible, aPlus, EnoughIsEnough
	}

		

	public Type type;

	public tk2dSprite medals;
	
	tk2dTextMesh title;
	tk2dTextMesh descreption;
	
	Achievement currentAchv;

	void Start()
	{
		// Every Type value has a case. A new value without one leaves currentAchv null, and the
		// calls below then throw.
		switch (type)
		{

		case Type.aPlus:
			currentAchv = AchievmentsManager.aPlus;
			break;

		case Type.Athletics:
			currentAchv = AchievmentsManager.Athletics;
			break;

		case Type.BountyHunter:
			currentAchv = AchievmentsManager.BountyHunter;
			break;

		case Type.Chairman: 
			currentAchv = AchievmentsManager.Chairman;
			break;

		case Type.ComboMan: 
			currentAchv = AchievmentsManager.ComboMan;
			break;

		case Type.DodgeMaster:
			currentAchv = AchievmentsManager.DodgeMaster;
			break;

		case Type.MoneyMaster:
			currentAchv = AchievmentsManager.MoneyMaster;
			break;

		case Type.Energyholic:
			currentAchv = AchievmentsManager.Energyholic;
			break;

		case Type.EnoughIsEnough:
			currentAchv = AchievmentsManager.EnoughIsEnough;
			break;

		case Type.FightClub:
			currentAchv = AchievmentsManager.FightClub;
			break;

		case Type.FirstStep:
			currentAchv = AchievmentsManager.FirstStep;
			break;

		case Type.FreeWay:
			currentAchv = AchievmentsManager.FreeWay;
			break;

		case Type.Fugitive:
			currentAchv = AchievmentsManager.Fugitive;
			break;

		case Type.Hero:
			currentAchv = AchievmentsManager.Hero;
			break;

		case Type.HighWay:
			currentAchv = AchievmentsManager.HighWay;
			break;

		case Type.HitChallangeChamp:
			currentAchv = AchievmentsManager.HitChallangeChamp;
			break;

		case Type.ItemsLover:
			currentAchv = AchievmentsManager.ItemsLover;
			break;

		case Type.LuckyRing:
			currentAchv = AchievmentsManager.LuckyRing;
			break;

		case Type.MasterKey:
			currentAchv = AchievmentsManager.MasterKey;
			break;

		case Type.MasterOfDeath:
			currentAchv = AchievmentsManager.MasterOfDeath;
			break;

		case Type.MIssionImpossible:
			currentAchv = AchievmentsManager.MIssionImpossible;
			break;

		case Type.MultiMIllionere:
			currentAchv = AchievmentsManager.MultiMIllionere;
			break;

		case Type.NightWalker:
			currentAchv = AchievmentsManager.NightWalker;
			break;

		case Type.PieceOfCake:
			currentAchv = AchievmentsManager.PieceOfCake;
			break;

		case Type.PiggyRing:
			currentAchv = AchievmentsManager.PiggyRing;
			break;

		case Type.PowerSaver: 
			currentAchv = AchievmentsManager.PowerSaver;
			break;

		case Type.RockStar: 
			currentAchv = AchievmentsManager.RockStar;
			break;

		case Type.Rocky:
			currentAchv = AchievmentsManager.Rocky;
			break;

		case Type.Skiplogist: 
			currentAchv = AchievmentsManager.Skiplogist;
			break;

		case Type.SpeedKing: 
			currentAchv = AchievmentsManager.SpeedKing;
			break;

		case Type.TakeARide: 
			currentAchv = AchievmentsManager.TakeARide;
			break;

		case Type.TheBoss: 
			currentAchv = AchievmentsManager.TheBoss;
			break;

		case Type.ThumpsUp: 
			currentAchv = AchievmentsManager.ThumpsUp;
			break;

		case Type.Underage:
			currentAchv = AchievmentsManager.Underage;
			break;

		}
	
		DisplayAchievements();
		
		if (currentAchv.isNew)
		{
			// Cloned at this object's position and parented so it moves with the slot.
			tk2dTextMesh newTag  = (tk2dTextMesh)Instantiate(CameraMovement.TextMesh , transform.position , Quaternion.identity);
			newTag.transform.parent = transform;
			// World-axis offset: subtracting (-160, 50, 10) moves the label 160 units right, 50
			// down and 10 along negative z.
			newTag.transform.position -= Vector3.forward * 10 + Vector3.up * 50 - Vector3.right * 160;
			newTag.text = "NEW";
			// Commit applies the new text to the mesh.
			newTag.Commit();

		}
	}
	
	void DisplayAchievements()
	{
		// Both sprite ids are looked up by name in the medal's sprite collection.
		if (currentAchv.IsObtained())
			medals.spriteId = medals.GetSpriteIdByName("AchGold");
		
		else
			medals.spriteId =  medals.GetSpriteIdByName("AchLocked");
		
	}
	
	
}
