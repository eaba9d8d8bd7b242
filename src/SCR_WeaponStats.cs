/*
 * Looks up fixed stats and shop data for weapons, throwables, ammo, bundles, upgrades and gold.
 * The enum overload only maps each value to a string key and hands it to the string overload. The
 * string overload lowercases the key, resets the shared static record to a baseline, then
 * overwrites the fields that the matching case sets. Any field a case leaves alone therefore keeps
 * its baseline value. An unknown key falls through to a placeholder record.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds no instance state, and both lookups are static, so callers use the class without placing
/// the component on an object. Results are written into the static test field and returned from it,
/// so every caller of either overload goes through that one record.
/// </summary>
public class SCR_WeaponStats : MonoBehaviour {
	
	/// <summary>
	/// Shared record that each GetWeaponInfo(string) call resets and fills in place. A result
	/// depends only on the reset block and the matching case, plus Name and WpnInfo, which the
	/// reset leaves alone.
	/// </summary>
	public static WeaponInfo test;
	static Dictionary<string, int> WeaponCost;

	/// <summary>
	/// Turns an enum value into its string key and returns whatever GetWeaponInfo(string) builds
	/// for that key. Keys may be written in any case, because the string overload lowercases them.
	/// For example, eW_AA12 maps to "AA12", which becomes "aa12" and selects the AA12 stats.
	/// </summary>
	public static WeaponInfo GetWeaponInfo(eWeapons number) {
		
		// Assigned on every path of the switch, including default, so it is always set before the
		// call at the end.
		string name;
		
		// The one-to-one map from enum to lookup key. A new enum value needs both a case here and
		// a case with the same lowercase key in the string overload; otherwise it falls through to
		// the placeholder.
		switch (number)
		{
		case (eWeapons.eW_Beretta):
			name = "beretta";
			break;
			
		case (eWeapons.eW_Browning):
			name = "browning";
			break;
			
		case (eWeapons.eW_Colt45):
			name = "colt45";
			break;
			
		case (eWeapons.eW_ColtPython):
			name = "python";
			break;		
			
		case (eWeapons.eW_G18):
			name = "g18";
			break;
			
		case (eWeapons.eW_AK47):
			name = "ak47";
			break;	
			
		case (eWeapons.eW_FAMAS):
			name = "famas";
			break;
			
		case (eWeapons.eW_M16):
			name = "m16";
			break;
			
		case (eWeapons.eW_MK14):
			name = "mk14";
			break;
			
		case (eWeapons.eW_SCAR):
			name = "scar";
			break;
			
		case (eWeapons.eW_AA12):
			// Mixed case is fine here: the string overload lowercases "AA12" to "aa12" before
			// matching.
			name = "AA12";
			break;
			
		case (eWeapons.eW_BenelliM4):
			// Lowercased to "benelli" later, which matches the Benelli M4 stats case.
			name = "Benelli";
			break;
			
		case (eWeapons.eW_FNTactical):
			name = "fntactical";
			break;
			
		case (eWeapons.eW_Remington):
			name = "remington";
			break;
			
		case (eWeapons.eW_Spas15):
			name = "spas15";
			break;
			
		case (eWeapons.eW_Ingram):
			// eW_Ingram is looked up under the key "mac11", and the matching case returns
			// WeaponEnum eW_Ingram.
			name = "mac11";
			break;
			
		case (eWeapons.eW_Mac10):
			name = "mac10";
			break;
			
		case (eWeapons.eW_MicroUsi):
			name = "microuzi";
			break;
			
		case (eWeapons.eW_P90):
			name = "p90";
			break;
			
		case (eWeapons.eW_Tac9):
			// eW_Tac9 uses the key "tec9", and its matching case sets WeaponEnum back to eW_Tac9.
			name = "tec9";
			break;
			
		case (eWeapons.eW_Thompson):
			name = "thompson";
			break;
			
		case (eWeapons.eW_Socom):
			name = "socom";
			break;
			
		case (eWeapons.eW_Kedr):
			name = "kedr";
			break;
			
		case (eWeapons.eWS_Frag):
			name = "frag";
			break;
			
		case (eWeapons.eWS_Potato):
			name = "potato";
			break;

		case (eWeapons.eWS_Flare):
			name = "flare";
			break;

		case (eWeapons.eWS_Meat):
			name = "meat";
			break;

		case (eWeapons.eWI_BulletRegular_250):
			// The number in each bullet key does not set the round count. For example,
			// "bulletReg250" selects a case that sells 180 rounds.
			name = "bulletReg250";
			break;

		case (eWeapons.eWI_BulletRegular_625):
			name = "bulletReg625";
			break;
			
		case (eWeapons.eWI_BulletRegular_1800):
			name = "bulletReg1800";
			break;

		case (eWeapons.eWI_BulletHP_150):
			name = "bulletHP150";
			break;
			
		case (eWeapons.eWI_BulletHP_325):
			name = "bulletHP325";
			break;
			
		case (eWeapons.eWI_BulletHP_750):
			name = "bulletHP750";
			break;
			
		case (eWeapons.eWI_BulletAP_75):
			name = "bulletAP75";
			break;
			
		case (eWeapons.eWI_BulletAP_175):
			name = "bulletAP175";
			break;
			
		case (eWeapons.eWI_BulletAP_625):
			name = "bulletAP625";
			break;
			
		case (eWeapons.eWI_BulletEXP_50):
			name = "bulletEXP50";
			break;
			
		case (eWeapons.eWI_BulletEXP_150):
			name = "bulletEXP150";
			break;
			
		case (eWeapons.eWI_BulletEXP_450):
			name = "bulletEXP450";
			break;

		case (eWeapons.eWI_AmmoQuick):
			name = "ammoquick";
			break;

		case (eWeapons.eWI_AmmoAvenger):
			name = "ammoavenger";
			break;
			
		case (eWeapons.eWI_AmmoMaster):
			name = "ammomaster";
			break;

		case (eWeapons.eWI_HandgunPack_3):
			name = "handgun3";
			break;
			
		case (eWeapons.eWI_HandgunPack_6):
			name = "handgun6";
			break;
			
		case (eWeapons.eWI_SMGPack_3):
			name = "smg3";
			break;
			
		case (eWeapons.eWI_SMGPack_7):
			name = "smg7";
			break;
			
		case (eWeapons.eWI_AssaultPack_3):
			name = "assault3";
			break;
			
		case (eWeapons.eWI_AssaultPack_6):
			// The key must be spelled exactly as the case label "assult6" in the string overload,
			// or this enum value falls through to the placeholder.
			name = "assult6";
			break;

		case (eWeapons.eWI_ShotgunPack_2):
			name = "shotgun2";
			break;
			
		case (eWeapons.eWI_ShotgunPack_5):
			name = "shotgun5";
			break;
			
		case (eWeapons.eWI_HealthIncrease_10):
			name = "health10";
			break;

		case (eWeapons.eWI_HealthIncrease_25):
			name = "health25";
			break;
			
		case (eWeapons.eWI_DamageIncrease_10):
			name = "damage10";
			break;

		case (eWeapons.eWI_DamageIncrease_25):
			name = "damage25";
			break;
			
		case (eWeapons.eWI_ROFIncrease_10):
			// The two rate-of-fire upgrades use the keys "rof" and "rof2", not names built from
			// their percentages.
			name = "rof";
			break;
			
		case (eWeapons.eWI_ROFIncrease_35):
			name = "rof2";
			break;
			
		case (eWeapons.eWI_BulletTime):
			name = "bulletTime";
			break;

		case (eWeapons.eWI_SmartBullet):
			name = "smartBullet";
			break;

		case (eWeapons.eWI_AmmoDropIncrease):
			name = "ammoDropIncrease";
			break;
			
		case (eWeapons.eWI_DoubleScore):
			name = "doubleScore";
			break;

		case (eWeapons.eWI_BodyArmor):
			name = "bodyArmor";
			break;
			
		case (eWeapons.eWI_BonusLife):
			name = "bonusLife";
			break;

		case (eWeapons.eWI_Gold01):
			name = "gold01";
			break;
			
		case (eWeapons.eWI_Gold02):
			name = "gold02";
			break;
			
		case (eWeapons.eWI_Gold03):
			name = "gold03";
			break;
			
		case (eWeapons.eWI_Gold04):
			name = "gold04";
			break;
			
		case (eWeapons.eWI_Gold05):
			name = "gold05";
			break;

		default:
			// Any enum value without its own case above, such as eW_None, lands here. "DEFAULT"
			// lowercases to "default", which matches no case label. The result is the placeholder
			// record with Cost 1500.
			name = "DEFAULT";
			break;
		}

		// All enum lookups end here, so an enum result is always identical to calling the string
		// overload with the mapped key.
		return GetWeaponInfo(name);
	}

	/// <summary>
	/// Builds the record for a key by resetting test and then applying one case of the switch.
	/// Matching ignores case because of the ToLower below. A null name throws a
	/// NullReferenceException at ToLower, before test is touched.
	/// </summary>
	public static WeaponInfo GetWeaponInfo(string name) {
		
		// ToLower uses the current culture. The case labels below are all lowercase ASCII, so
		// mixed-case keys from the enum overload, such as "Benelli", still match.
		name = name.ToLower();
		
		// Baseline for every lookup. Cases only overwrite what differs, so these values show
		// through wherever a case is silent. Examples: most weapons inherit MultiPurchase true,
		// and the ammo bundles keep AmountToSell 1.
		test.AmountToSell = 1;
		test.Cost = 1500;
		test.ReloadTime = 1f;
		test.Damage = 0;
		test.HeadshotDamage = 0;
		test.Accuracy = 0;
		test.BulletCap = 0;
		test.RateOfFire = 0;
		test.Range = 0;
		test.Value = 0;
		// Items that are no weapon (ammo, packs, upgrades, gold) report eW_None.
		test.WeaponEnum = eWeapons.eW_None;
		// Purchase bundles and most upgrades turn this to false; every other case keeps true from
		// here.
		test.MultiPurchase=true;
		
		// Every case, including default, assigns both Name and WpnInfo. Neither text carries over
		// from an earlier lookup, even though the reset does not clear them.
		switch(name){
			
		// Cost 0 on a weapon, as with the FAMAS below, differs from the 1500 baseline; the gold
		// packs below also set Cost 0.
		case "beretta":
			test.Name = "Beretta";
			test.WpnInfo = "An Italian 'designer' gun with blowback operation and open top slide.  Yee ha, fancy pants and a designer gun! They won't laugh when the bullets fly!";
			test.Damage = 20;
			test.HeadshotDamage = 35;
			test.Accuracy = 62;
			test.BulletCap = 15;
			test.RateOfFire = 2;
			test.Range = 40;
			test.Value = 2;
			test.Cost = 0;
			test.AmountToSell = 1;
			test.ReloadTime = 1f;
			test.WeaponEnum = eWeapons.eW_Beretta;
			break;
			
		case "browning":
			test.Name = "Browning";
			test.WpnInfo = "High power 9mm with a 13 round magazine. One of the most widely used and copied guns due to its reliability and dependability. Good for tight spaces.";
			test.Damage = 15;
			test.HeadshotDamage = 35;
			test.Accuracy = 60;
			test.BulletCap = 15;
			test.RateOfFire = 3;
			test.ReloadTime = 0.5f;
			test.Range = 50;
			test.Value = 1;
			test.Cost = 30;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Browning;
			break;
			
		// This case sets no ReloadTime, so the Python keeps the 1f baseline. Mac 11, Mac 10, Micro
		// Uzi, P90, Tec 9, Socom, Thompson and Kedr do the same.
		case "python":
			test.Name = "python";
			test.WpnInfo = "It's called King Cobra 'cause it packs BITE! Go ahead, make my day! The gun of choice of action heros everywhere.";
			test.Damage = 60;
			test.HeadshotDamage = 36;
			test.Accuracy = 70;
			test.BulletCap = 6;
			test.RateOfFire = 2;
			test.Range = 50;
			test.Value = 3;
			test.Cost = 200;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_ColtPython;
			break;
			
		case "colt45":
			test.Name = "Colt 45";
			test.WpnInfo = "Reliable. Simple. Effective. The staple of military & law enforcement since WWI. Keep a round in the chamber and the hammer cocked and locked.";
			test.Damage = 45;
			test.HeadshotDamage = 45;
			test.Accuracy = 60;
			test.BulletCap = 7;
			test.RateOfFire = 2;
			test.ReloadTime = 0.85f;
			test.Range = 50;
			test.Value = 5;
			test.Cost = 50;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Colt45;
			break;
			
		case "g18":
			test.Name = "G18";
			test.WpnInfo = "A great close-combat weapon to get you out of tough situations, favored for fast rate of fire & mag capacity.";
			test.Damage = 13;
			test.HeadshotDamage = 35;
			test.Accuracy = 30;
			test.BulletCap = 21;
			test.RateOfFire = 15;
			test.ReloadTime = 1f;
			test.Range = 40;
			test.Value = 4;
			test.Cost = 150;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_G18;
			break;
			
		case "ak47":
			test.Name = "AK47";
			test.WpnInfo = "Ol' Kal'y is by far the champion of assault rifles. Powerful enough to 'dead' the 'undead' without a lot of effort. Tell 'em Kal sent ya...with a lead message.";
			test.Damage = 28;
			test.HeadshotDamage = 45;
			test.Accuracy = 75;
			test.BulletCap = 30;
			test.RateOfFire = 12;
			test.Range = 400;
			test.ReloadTime = 1f;
			test.Value = 8;
			test.Cost = 150;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_AK47;
			break;
			
		case "famas":
			test.Name = "FAMAS";
			test.WpnInfo = "The French love it and they invented fries. They call 'em Pomme Frites and they call this the FAMAS. Almost as popular as the AK and just as powerful.";
			test.Damage = 17;
			test.HeadshotDamage = 24;
			test.Accuracy = 70;
			test.BulletCap = 25;
			test.RateOfFire = 18;
			test.ReloadTime = 0.8f;
			test.Range = 300;
			test.Value = 5;
			// Like the Beretta, the FAMAS is priced at 0 rather than the 1500 baseline.
			test.Cost = 0;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_FAMAS;
			break;
			
		case "m16":
			test.Name = "M16";
			test.WpnInfo = "The 2nd most powerful Zombie killer in the store.  Make no mistake, they're coming for our brains...and the M16 is a must have for us brain lovin' NonZom's.";
			test.Damage = 16;
			test.HeadshotDamage = 22;
			test.Accuracy = 75;
			test.BulletCap = 30;
			test.RateOfFire = 25;
			test.ReloadTime = 1.2f;
			test.Range = 400;
			test.Value = 4;
			test.Cost = 200;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_M16;
			break;
			
		case "mk14":
			test.Name = "MK14";
			test.WpnInfo = "Ergonomical, low recoil so you can shoot all day without getting tired. This is a powerful combat weapon to help you through any level.";
			test.Damage = 30;
			test.HeadshotDamage = 22;
			test.Accuracy = 85;
			test.BulletCap = 20;
			test.RateOfFire = 10;
			test.ReloadTime = 0.7f;
			test.Range = 350;
			test.Value = 4;
			test.Cost = 50;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_MK14;
			break;
			
		case "scar":
			test.Name = "SCAR";
			test.WpnInfo = " A highly sophisticated modular assault rifle designed for the US Special Forces.  The 7.62mm round is good for both Close Quarters Combat and Sniper Combat.   ";
			test.Damage = 26;
			test.HeadshotDamage = 45;
			test.Accuracy = 75;
			test.BulletCap = 30;
			test.RateOfFire = 10;
			test.ReloadTime = 0.75f;
			test.Range = 350;
			test.Value = 3;
			test.Cost = 75;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_SCAR;
			break;
			
		// Reached from eW_AA12 through "AA12" lowercased. Its HeadshotDamage of 105 is more than
		// twice its Damage of 40; the other shotguns that set HeadshotDamage also have it well
		// above Damage.
		case "aa12":
			test.Name = "AA12";
			test.WpnInfo = "Say Hello to my little friend! The shotgun that shoots like a machine gun. Seriously, is there much more that needs to be said? ";
			test.Damage = 40;
			test.HeadshotDamage = 105;
			test.Accuracy = 20;
			test.BulletCap = 8;
			test.RateOfFire = 10;
			test.ReloadTime = 1.5f;
			test.Range = 75;
			test.Value = 4;
			test.Cost = 200;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_AA12;
			break;
			
		case "benelli":
			test.Name = "Benelli";
			test.WpnInfo = "Not to be confused with the delicious beverage, even though it is one of the manliest drinks to date. Get hit by this and they won't get back up..";
			test.Damage = 55;
			test.HeadshotDamage = 115;
			test.Accuracy = 35;
			test.BulletCap = 6;
			test.RateOfFire = 1;
			test.ReloadTime = 0.6f;
			test.Range = 100;
			test.Value = 3;
			test.Cost = 30;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_BenelliM4;
			break;
			
		// No HeadshotDamage is set, so it stays 0 from the reset. The same holds for Mac 11, P90,
		// Tec 9, Socom, Thompson and Kedr.
		case "fntactical":
			test.Name = "Fn-Tactical";
			test.WpnInfo = "Puts the FUN in FuN-Tactical. This is a FuN-Tastic shotgun enjoyed by assault forces and Zombies alike.";
			test.Damage = 46;
			test.Accuracy = 25;
			test.BulletCap = 8;
			test.RateOfFire = 5;
			test.ReloadTime = 1f;
			test.Range = 100;
			test.Value = 4;
			test.Cost = 150;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_FNTactical;
			break;
			
		case "remington":
			test.Name = "Remington";
			test.WpnInfo = "A gentleman's hunting shotgun. Skeet anyone? Zombie Skeets? Adapted by the military as a great all purpose weapon.";
			test.Damage = 100;
			test.HeadshotDamage = 125;
			test.Accuracy = 20;
			test.BulletCap = 5;
			test.RateOfFire = 1;
			test.ReloadTime = 1.8f;
			test.Range = 75;
			test.Value = 1;
			test.AmountToSell = 1;
			test.Cost = 75;
			test.WeaponEnum = eWeapons.eW_Remington;
			break;
			
		case "spas15":
			test.Name = "Spas 15";
			test.WpnInfo = "Reliable, versatile and massive firepower. Great with low pressure ammo such as tear gas. Spaz? No. Bad Azzzzzz Yes!";
			test.Damage = 38;
			test.HeadshotDamage = 100;
			test.Accuracy = 15;
			test.BulletCap = 6;
			test.RateOfFire = 4;
			test.ReloadTime = 1f;
			test.Range = 130;
			test.Value = 2;
			test.Cost = 50;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Spas15;
			break;
			
		// Sets neither HeadshotDamage nor ReloadTime, so the result carries HeadshotDamage 0 and
		// ReloadTime 1f from the baseline.
		case "mac11":
			test.Name = "Mac 11";
			test.WpnInfo = "The .45 cal version. Lots of bullets with BIG impact. Consider this the Big Mac. Threaded barrel for silencer, great in close combat.";
			test.Damage = 20;
			test.Accuracy = 10;
			test.BulletCap = 32;
			test.RateOfFire = 20;
			test.Range = 100;
			test.Value = 3;
			test.Cost = 150;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Ingram;
			break;
			
		case "mac10":
			test.Name = "Mac 10";
			test.WpnInfo = "So easy to use even a caveman can do it! Concealable 9mm with big mag cap! The choice of gangstahs everywhere. Grab your gak!";
			test.Damage = 17;
			test.HeadshotDamage = 45;
			test.Accuracy = 30;
			test.BulletCap = 30;
			test.RateOfFire = 18;
			test.Range = 70;
			test.Value = 2;
			test.Cost = 75;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Mac10;
			break;
			
		case "microuzi":
			test.Name = "Micro Uzi";
			test.WpnInfo = "Light, reliable, tiny. Great for everyone and will look good next to your tiny dog. It's not the size as much as what you do with it.";
			test.Damage = 23;
			test.HeadshotDamage = 60;
			test.Accuracy = 25;
			test.BulletCap = 20;
			test.RateOfFire = 10;
			test.Range = 30;
			test.Value = 5;
			test.Cost = 30;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_MicroUsi;
			break;
			
		case "p90":
			test.Name = "P90";
			test.WpnInfo = "This gun is all about spray radius and personal defense. Just sit back, close your eyes and spray and pray!";
			test.Damage = 32;
			test.Accuracy = 5;
			test.BulletCap = 50;
			test.RateOfFire = 15;
			test.Range = 100;
			test.Value = 5;
			test.Cost = 375;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_P90;
			break;
			
		case "tec9":
			test.Name = "Tec 9";
			test.WpnInfo = "Cheap, disposable, slow rate of fire, but light and durable. Dependable SMG to get you out of a tight jam and toast some Zombies.";
			test.Damage = 18;
			test.Accuracy = 15;
			test.BulletCap = 20;
			test.RateOfFire = 20;
			test.Range = 100;
			test.Value = 2;
			test.Cost = 50;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Tac9;
			break;
			
		case "socom":
			test.Name = "Socom";
			test.WpnInfo = "Double Action Semi-Auto. All American. All Kick-Butt. The trademark choice of Snake. Super Accurate. Super Fast. Free Silencer. 10 round mag.";
			test.Damage = 15;
			test.Accuracy = 50;
			test.BulletCap = 12;
			test.RateOfFire = 3;
			test.Range = 100;
			test.Value = 3;
			test.Cost = 75;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Socom;
			break;
			
		case "thompson":
			test.Name = "Thompson";
			test.WpnInfo = "The gun that won America the war. The 'Tommy Gun' was the preferred weapon of America's most notorious gangsters.  Box & Drum mags make this weapon versatile.";
			test.Damage = 25;
			test.Accuracy = 30;
			test.BulletCap = 30;
			test.RateOfFire = 15;
			test.Range = 100;
			test.Value = 4;
			test.Cost = 150;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Thompson;
			break;
			
		case "kedr":
			test.Name = "Kedr";
			test.WpnInfo = "Designed by Yevgeny Dragunov, also the designer of the SVD. Adopted by the Russians in the 70's. Deadly, small and optimal in small areas. Get it free with BVR Buzz!";
			test.Damage = 18;
			test.Accuracy = 20;
			test.BulletCap = 20;
			test.RateOfFire = 17;
			test.Range = 100;
			test.Value = 2;
			test.Cost = 75;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_Kedr;
			break;
			
		// Throwables set no combat stats, so Damage, Accuracy, BulletCap, RateOfFire and Range all
		// stay 0. AmountToSell is the batch size: 6 for each grenade type, 8 for flares and meat.
		// All four cost 30.
		case "frag":
			test.Name = "Frag";
			test.WpnInfo = "Seriously?? It's a grenade.  It goes KA-BOOOM and Zombies fall down. Lots of Zombies fall down. But be careful you don't fall down too.";
			test.AmountToSell = 6;
			test.Cost = 30;
			test.WeaponEnum = eWeapons.eWS_Frag;
			break;
			
		case "potato":
			test.Name = "Model 24";
			test.WpnInfo = "When Jerry wasn't busy takin' over the world he was busy mashing Zombie 'tators. With his magic BOOM STICK! Affectionately called the Potato Masher, use it to take out Zombie hordes.";
			test.AmountToSell = 6;
			test.Cost = 30;
			test.WeaponEnum = eWeapons.eWS_Potato;
			break;

		case "flare":
			test.Name = "Flare";
			test.WpnInfo = "Ya know what Zombies like? Emergency flares! Like bugs to the bug zapper, nothing attracts and keeps Zombies interested more than an Emergency Flare. Weird, yes. Just go with it.";
			test.AmountToSell = 8;
			test.Cost = 30;
			test.WeaponEnum = eWeapons.eWS_Flare;
			break;

		case "meat":
			test.Name = "Meat";
			test.WpnInfo = "BRAAAAIIIINS... Uh, i mean STEAAAAAAAK. Like flies to er uh...use this to pick off distracted zombie hordes";
			test.AmountToSell = 8;
			test.Cost = 30;
			test.WeaponEnum = eWeapons.eWS_Meat;
			break;

		// Bullet cases set only Name, WpnInfo, Cost and AmountToSell. WeaponEnum stays eW_None and
		// MultiPurchase stays true. Traced example: "bulletReg625" lowercases to "bulletreg625"
		// and returns Cost 5, AmountToSell 432 and Damage 0.
		case "bulletreg250":
			test.Name="Regular Bullets";
			test.WpnInfo = "180 rounds of plain 'ol regular bullets. Cheap but reliable.";
			test.Cost = 2;
			test.AmountToSell = 180;
			break;

		case "bulletreg625":
			test.Name="Regular Bullets";
			test.WpnInfo = "432 rounds of plain 'ol regular bullets. Cheap but reliable.";
			test.Cost = 5;
			test.AmountToSell = 432;
			break;
			
		case "bulletreg1800":
			test.Name="Regular Bullets";
			test.WpnInfo = "702 rounds of plain 'ol regular bullets. Cheap but reliable.";
			test.Cost = 7;
			test.AmountToSell = 702;
			break;

		case "bullethp150":
			test.Name="Hollow Point";
			test.WpnInfo = "180 rounds of hollow point bullets. These cause massive damage when they hit a target. ";
			test.Cost = 10;
			test.AmountToSell = 180;
			break;
			
		case "bullethp325":
			test.Name="Hollow Point";
			test.WpnInfo = "432 rounds of hollow point bullets. These cause massive damage when they hit a target. ";
			test.Cost = 20;
			test.AmountToSell = 432;
			break;
			
		case "bullethp750":
			test.Name="Hollow Point";
			test.WpnInfo = "702 rounds of hollow point bullets. These cause massive damage when they hit a target. ";
			test.Cost = 30;
			test.AmountToSell = 702;
			break;
			
		case "bulletap75":
			test.Name="Armor Peircing";
			test.WpnInfo = "180 rounds of armor piercing rounds. Not great for kills but awesome for penetrating bullet proof vests.";
			test.Cost = 20;
			test.AmountToSell = 180;
			break;
			
		case "bulletap175":
			test.Name="Armor Peircing";
			test.WpnInfo = "432 rounds of armor piercing rounds. Not great for kills but awesome for penetrating bullet proof vests.";
			test.Cost = 30;
			test.AmountToSell = 432;
			break;
			
		case "bulletap625":
			test.Name="Armor Peircing";
			test.WpnInfo = "702 rounds of armor piercing rounds. Not great for kills but awesome for penetrating bullet proof vests.";
			test.Cost = 40;
			test.AmountToSell = 702;
			break;
			
		case "bulletexp50":
			test.Name="Exploding Bullets";
			test.WpnInfo = "180 rounds of exploding bullets. Extremely capable and highly effective at dropping targets in one hit, but also very expensive.";
			test.Cost = 30;
			test.AmountToSell = 180;
			break;
			
		case "bulletexp150":
			test.Name="Exploding Bullets";
			test.WpnInfo = "432 rounds of exploding bullets. Extremely capable and highly effective at dropping targets in one hit, but also very expensive.";
			test.Cost = 40;
			test.AmountToSell = 432;
			break;
			
		case "bulletexp450":
			test.Name="Exploding Bullets";
			test.WpnInfo = "702 rounds of exploding bullets. Extremely capable and highly effective at dropping targets in one hit, but also very expensive.";
			test.Cost = 50;
			test.AmountToSell = 702;
			break;
			
		// The ammo bundles set Name, Cost and WpnInfo only. AmountToSell stays 1, MultiPurchase
		// stays true and WeaponEnum stays eW_None. The contents listed in WpnInfo are text only
		// and are not given as fields of this record.
		case "ammoquick":
			test.Name="Ammo Quick Pack";
			test.Cost = 95;
			test.WpnInfo = "180 Hollow Point Bullets \n 180 Armor Peircing \n 180 Exploding Bullets \n 6 frag grenades \n  8 flares \n 20% Savings!";
			break;
			
		case "ammoavenger":
			test.Name="Ammo Avenger Pack";
			test.Cost = 120;
			test.WpnInfo = "432 Hollow Point Bullets \n 180 Armor Peircing  \n 180 Exploding Bullets \n 6 concussion grenades \n 6 frag grenades \n 8 flares \n 25% Savings!";
			break;
			
		case "ammomaster":
			test.Name="Ammo Master Pack";
			test.Cost = 210;
			test.WpnInfo = "702 Hollow Point Bullets \n 480 Armor Peircing  \n 180 Exploding Bullets \n 12 Potato Mashers  \n 12 frag grenades \n 32 flares \n 30% Savings!";
			break;
			
		// The weapon bundles from here down set MultiPurchase false and keep AmountToSell 1. Which
		// guns a bundle grants is stated only in its WpnInfo text.
		case "handgun3":
			test.Name="Handgun 3 Pack";
			test.Cost = 195;
			test.WpnInfo = "Gives you the G18, Browning and the Colt .45 \n 15% Savings!";
			test.MultiPurchase = false;
			break;

		case "handgun6":
			test.Name="Handgun 6 pack";
			test.Cost = 400;
			test.WpnInfo = "Unlocks all handguns \n 25% Savings!";
			test.MultiPurchase = false;
			break;
			
		case "smg3":
			test.Name="SMG 3 Pack";
			test.Cost = 275;
			test.WpnInfo = "Gives you the Tec-9, Thompson, and the Mac 10 \n 15% Savings!";
			test.MultiPurchase = false;
			break;
			
		case "smg7":
			test.Name="SMG 7 Pack";
			test.Cost = 545;
			test.WpnInfo = "Unlocks all SMG \n 25% Savings!";
			test.MultiPurchase = false;
			break;
			
		// Reached by the key "assault3" from eWI_AssaultPack_3, although the Name it sets reads as
		// a 2 pack.
		case "assault3":
			test.Name="Assualt 2 Pack";
			test.Cost = 170;
			test.WpnInfo = "Gives you the Ak-47 and the MK14 \n 15% Savings!";
			test.MultiPurchase = false;
			break;
			
		case "assult6":
			test.Name="Assault 6 Pack";
			test.Cost = 410;
			test.WpnInfo = "Unlocks all the Assault Riffles \n 25% Savings!";
			test.MultiPurchase = false;
			break;
			
		case "shotgun2":
			test.Name="Shotgun 2 Pack";
			test.Cost = 105;
			test.WpnInfo = "Gives you the Spas 15, and the Remmington \n 15% Savings!";
			test.MultiPurchase = false;
			break;
			
		case "shotgun5":
			test.Name="Shotgun 5 pack";
			test.Cost = 378;
			test.WpnInfo = "Unlocks all the Shotguns \n 25% Savings\t!";
			test.MultiPurchase = false;
			break;
			
		// Health, damage and rate-of-fire upgrades are single purchases (MultiPurchase false).
		// Each carries its effect only in WpnInfo; none of the stat fields are set.
		case "health10":
			test.Name="Health Upgrade";
			test.Cost = 50;
			test.WpnInfo = "Increases max health to 400";
			test.MultiPurchase = false;
			break;
			
		case "health25":
			test.Name="Health Upgrade 2";
			test.Cost = 75;
			test.WpnInfo = "Increases max health to 500";
			test.MultiPurchase = false;
			break;
			
		case "damage10":
			test.Name="Damage Upgrade";
			test.Cost = 35;
			test.WpnInfo = "Increases damage by 10%";
			test.MultiPurchase = false;
			break;
			
		case "damage25":
			test.Name="Damage Upgrade 2";
			test.Cost = 65;
			test.WpnInfo = "Increases damage by 25%";
			test.MultiPurchase = false;
			break;
			
		case "rof":
			test.Name="Rate of Fire Upgrade";
			test.Cost = 25;
			test.WpnInfo = "Increases rate of fire by 10%";
			test.MultiPurchase = false;
			break;

		case "rof2":
			test.Name="Rate of Fire Upgrade 2";
			test.Cost = 50;
			test.WpnInfo = "Increases rate of fire by 35%";
			test.MultiPurchase = false;
			break;

		// Unlike the other upgrades, this one leaves MultiPurchase at its baseline true, and its
		// Cost of 8 is the lowest of any upgrade.
		case "bullettime":
			test.Name="Time Buster";
			test.Cost = 8;
			test.WpnInfo = "Slows everything down.";
			break;

		// Smart bullet, ammo drop increase, double score and body armor are all single purchases
		// with MultiPurchase false.
		case "smartbullet":
			test.Name="smart bullet";
			test.Cost = 75;
			test.WpnInfo = "Increases accuracy of all bullets by 25%.";
			test.MultiPurchase = false;
			break;

		case "ammodropincrease":
			test.Name="Ammo Drop Increase";
			test.Cost = 50;
			test.WpnInfo = "Increases the rate of ammo drops by 25%.";
			test.MultiPurchase = false;
			break;
			
		case "doublescore":
			test.Name="Double Score";
			test.Cost = 100;
			test.WpnInfo = "Doubles the amount of points earned.";
			test.MultiPurchase = false;
			break;

		case "bodyarmor":
			test.Name="Body Armor";
			test.Cost = 40;
			test.WpnInfo = "Decrease all damage done to you. But be aware...like chocolate it doesn't last forever. Can only purchase one at a time.";
			test.MultiPurchase = false;
			break;
			
		// Sets MultiPurchase true explicitly, which matches the baseline the reset already
		// applied.
		case "bonuslife":
			test.Name="Insta-Revive";
			test.Cost = 75;
			test.WpnInfo = "Revive yourself when you would normally die. Undead your dead self without being the undead dead. oooh inception that!";
			test.MultiPurchase = true;
			break;

		// Gold packs have Cost 0 and sell their amount through AmountToSell: 100, 240, 600, 1300
		// and 2500 for packs 01 to 05. The price appears only as text inside WpnInfo.
		case "gold01":
			test.Name="Gold";
			test.WpnInfo = "This is a good sampler to get you started. \n $1.99";
			test.Cost = 0;
			test.AmountToSell = 100;
			break;
			
		case "gold02":
			test.Name="Gold";
			test.WpnInfo = "Better than a taste and will do in a pinch. \n $3.99";
			test.Cost = 0;
			test.AmountToSell = 240;
			break;
			
		case "gold03":
			test.Name="Gold";
			test.WpnInfo = "Our most popular pak and the best value. A little gold that goes a long way. \n $5.99";
			test.Cost = 0;
			test.AmountToSell = 600;
			break;
			
		case "gold04":
			test.Name="Gold";
			test.WpnInfo = "Get the most out of the game and still have fun! \n $9.99";
			test.Cost = 0;
			test.AmountToSell = 1300;
			break;
			
		case "gold05":
			test.Name="Gold";
			test.WpnInfo = "Nothing can stop you now! Enough gold to buy your way through to the end! \n $15.99";
			test.Cost = 0;
			test.AmountToSell = 2500;
			break;
			
		// The placeholder for unknown names. It sets no Cost, so it keeps 1500 from the reset,
		// along with ReloadTime 1f, HeadshotDamage 0 and MultiPurchase true. Its WeaponEnum is
		// eW_None, as for the items that are no weapon.
		default:
			test.Name = "NO WEAPON CREATED";
			test.WpnInfo = "I AM A DEFAULT WEAPON";
			test.Damage = 1;
			test.Accuracy = 1;
			test.BulletCap = 1;
			test.RateOfFire = 1;
			test.Range = 1;
			test.AmountToSell = 1;
			test.WeaponEnum = eWeapons.eW_None;
			break;
		}
		// Returns the shared static record that this call just filled.
		return test;
	}
	
}
