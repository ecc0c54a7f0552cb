/*
 * Runs an upgrade and shop screen. At Start the upgrade levels and the star balance are copied
 * from the static VariableSave fields into private fields. The click handlers change them and
 * write them back to VariableSave after each upgrade attempt or purchase. Every frame, Update
 * redraws from those fields: one level marker per level reached, plus the star cost and
 * description of the last selected upgrade. OnclickUpdate and OnclickBuy act on whatever
 * indexUpgrade holds, so a selection handler must run first. Real-money purchases go through
 * InAppController after this instance is registered with it, and BuySuccess credits the result.
 */
using System;
using System.IO;
using System.Timers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The click handlers take either no argument or a tk2dUIItem. In the second case the item's
/// GameObject must carry a ButtonIndex component; otherwise GetComponent returns null and reading
/// index throws NullReferenceException.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
	/// <summary>
	/// Every failed purchase or upgrade reassigns this to a delegate that writes the given colour
	/// to TexhMeshStarAll. It is then handed to fade, which drives it through LeanTween to blink
	/// the star counter.
	/// </summary>
	public Action<Color> updateColorCallback;

	/// <summary>
	/// One of the four main panels switched by OnclickUpgradePlayer, OnclickUpgradeBow, OnclickShop
	/// and OnclickStar.
	/// </summary>
	public GameObject systemUpgradePlayer;

	public GameObject systemUpgradeBow;

	public GameObject systemShop;

	/// <summary>
	/// Popup for a shop item, opened by OnclickShopAll and closed by Onclickclose.
	/// </summary>
	public GameObject systemShopAll;

	public GameObject systemStarShop;

	/// <summary>
	/// Popup for an upgrade slot, opened by OnclickUpgrade and closed by Onclickclose.
	/// </summary>
	public GameObject systemUpgradeall;

	/// <summary>
	/// Effect buttons for slots 6, 7 and 8. Once the matching slot reaches level 1, Update enables
	/// their Collider and tints the sprite opaque white, and it never disables them again.
	/// </summary>
	public GameObject EffUpgradeFire;

	public GameObject EffUpgradePoison;

	public GameObject EffUpgradeIce;

	/// <summary>
	/// Level markers for the upgrade in slot 0. Update turns on element n-1 once the level reaches
	/// n, so this array and every other UpgradeN array that Update reads must hold at least four
	/// objects. Markers are only ever switched on, never off.
	/// </summary>
	public GameObject[] Upgrade1;

	public GameObject[] Upgrade2;

	public GameObject[] Upgrade3;

	public GameObject[] Upgrade4;

	public GameObject[] Upgrade5;

	public GameObject[] Upgrade6;

	public GameObject[] Upgrade7;

	public GameObject[] Upgrade8;

	public GameObject[] Upgrade9;

	public GameObject[] Upgrade10;

	public GameObject[] Upgrade11;

	public GameObject[] Upgrade12;

	/// <summary>
	/// Three item pictures for the shop popup. OnclickShopAll shows element 0, 1 or 2 for
	/// selections 13, 14 and 15 and hides all three for selection 12.
	/// </summary>
	public GameObject[] Image;

	/// <summary>
	/// Once VariableSave.key_HeroGirl is 1, Update disables this object's Collider every frame and
	/// activates xich.
	/// </summary>
	public GameObject Herogirl;

	/// <summary>
	/// Sprite names indexed by indexUpgrade and passed to spriteSkill.SetSprite by OnclickUpgrade.
	/// The twelve entries must follow the same slot order as the switch cases, 0 to 11. A button
	/// index of 12 or more would throw IndexOutOfRangeException here.
	/// </summary>
	private readonly string[] nameUpdate = new string[]
	{
		"liliang",
		"chuantou",
		"fenliejian",
		"jianciluzhang",
		"jingzhun",
		"chongjiqiang",
		"dianran",
		"dujian",
		"jiansu",
		"baozha",
		"zhimingduyao",
		"bingfeng"
	};

	/// <summary>
	/// Current level of the upgrade in slot 0, from 0 to 4. OnclickUpdate has no cost case for
	/// level 4, so 4 is the cap. Each indexN field that the switches use follows the same rule and
	/// serves slot N-1.
	/// </summary>
	private int index1;

	private int index2;

	private int index3;

	private int index4;

	private int index5;

	private int index6;

	private int index7;

	private int index8;

	private int index9;

	private int index10;

	private int index11;

	private int index12;

	/// <summary>
	/// Local copy of the star balance. OnclickUpdate and BuySuccess reload it from
	/// VariableSave.key_Star_All before changing it, because OnclickBuy spends the static value
	/// directly and would otherwise be overwritten.
	/// </summary>
	private int starAll;

	/// <summary>
	/// Counts of consumable skills bought with stars. They are loaded in Start, raised by
	/// OnclickBuy and stored straight back to VariableSave.
	/// </summary>
	private int skillFire;

	private int skillIce;

	private int skillRecover;

	/// <summary>
	/// Shows the selected slot's sprite, taken from nameUpdate.
	/// </summary>
	public tk2dSprite spriteSkill;

	/// <summary>
	/// Cost of the next level of the selected slot, written by Update. Each text assignment on
	/// these tk2d text meshes is followed by Commit, which applies the new text to the mesh.
	/// </summary>
	public tk2dTextMesh TexhMeshStarUpgrade;

	public tk2dTextMesh TexhMeshDES;

	/// <summary>
	/// Price line of the shop popup: a money amount for item 12 and a star amount for items 13 to
	/// 15.
	/// </summary>
	public tk2dTextMesh TexhMeshNumberUSD;

	public tk2dTextMesh TexhMeshNumber;

	/// <summary>
	/// Star balance display. Update rewrites its text every frame and fade changes its colour.
	/// </summary>
	public tk2dTextMesh TexhMeshStarAll;

	public tk2dTextMesh TexhMeshDESSHOP;

	/// <summary>
	/// Item last selected, either by OnclickUpgrade (0 to 11) or by OnclickShopAll (12 to 15).
	/// Update, OnclickUpdate and OnclickBuy all branch on it. It starts at 0, so before any
	/// selection Update shows slot 0's cost and description.
	/// </summary>
	private int indexUpgrade;

	public GameObject xich;

	/// <summary>
	/// Hidden for the real-money item 12 and shown for the star-priced items 13 to 15 by
	/// OnclickShopAll.
	/// </summary>
	public GameObject star;

	/// <summary>
	/// Start shows this only when VariableSave.index is 5. OnclickUpgradeBow hides it and moves
	/// index on to 6, so it appears only until the bow panel is first opened.
	/// </summary>
	public GameObject _handBow;

	/// <summary>
	/// Copies the persisted values into fields before the first Update, which reads only these
	/// fields for the level markers. Time.timeScale is set to 1 so that scaled-time waits, such as
	/// the WaitForSeconds in fade, advance.
	/// </summary>
	private void Start()
	{
		Time.timeScale = 1f;
		this.skillIce = VariableSave.key_skillIce;
		this.skillRecover = VariableSave.key_SkillRecover;
		this.skillFire = VariableSave.key_skillFire;
		// This field-to-key mapping must match the write-back at the end of OnclickUpdate, or a
		// level would be saved under a different key than it was loaded from.
		this.index12 = VariableSave.upgradeEffBow3;
		this.index11 = VariableSave.upgradeEffBow2;
		this.index10 = VariableSave.upgradeEffBow1;
		this.index9 = VariableSave.upgradeBow3;
		this.index8 = VariableSave.upgradeBow2;
		this.index7 = VariableSave.upgradeBow1;
		this.index6 = VariableSave.key_tower;
		this.index4 = VariableSave.key_Wall;
		this.index3 = VariableSave.upgradePlayer3;
		this.index2 = VariableSave.upgradePlayer2;
		this.index1 = VariableSave.upgradePlayer1;
		this.starAll = VariableSave.key_Star_All;
		if (VariableSave.index == 5)
		{
			this._handBow.SetActive(true);
		}
		else
		{
			this._handBow.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws the screen every frame from fields only; nothing here spends stars or changes
	/// levels. It works in three passes: the hero state and star counter, then the level markers,
	/// then the cost and description for indexUpgrade.
	/// </summary>
	private void Update()
	{
		// There is no else branch, so once key_HeroGirl is 1 nothing here re-enables the collider
		// or hides xich.
		if (VariableSave.key_HeroGirl == 1)
		{
			this.Herogirl.gameObject.GetComponent<Collider>().enabled = false;
			this.xich.SetActive(true);
		}
		// Reads the static balance rather than starAll, so stars spent directly on VariableSave by
		// OnclickBuy show at once.
		this.TexhMeshStarAll.text = VariableSave.key_Star_All.ToString();
		this.TexhMeshStarAll.Commit();
		// Each check is independent, so level 3 turns on markers 0, 1 and 2. A level above 4 still
		// lights only four markers.
		if (this.index1 >= 1)
		{
			this.Upgrade1[0].SetActive(true);
		}
		if (this.index1 >= 2)
		{
			this.Upgrade1[1].SetActive(true);
		}
		if (this.index1 >= 3)
		{
			this.Upgrade1[2].SetActive(true);
		}
		if (this.index1 >= 4)
		{
			this.Upgrade1[3].SetActive(true);
		}
		if (this.index2 >= 1)
		{
			this.Upgrade2[0].SetActive(true);
		}
		if (this.index2 >= 2)
		{
			this.Upgrade2[1].SetActive(true);
		}
		if (this.index2 >= 3)
		{
			this.Upgrade2[2].SetActive(true);
		}
		if (this.index2 >= 4)
		{
			this.Upgrade2[3].SetActive(true);
		}
		if (this.index3 >= 1)
		{
			this.Upgrade3[0].SetActive(true);
		}
		if (this.index3 >= 2)
		{
			this.Upgrade3[1].SetActive(true);
		}
		if (this.index3 >= 3)
		{
			this.Upgrade3[2].SetActive(true);
		}
		if (this.index3 >= 4)
		{
			this.Upgrade3[3].SetActive(true);
		}
		if (this.index4 >= 1)
		{
			this.Upgrade4[0].SetActive(true);
		}
		if (this.index4 >= 2)
		{
			this.Upgrade4[1].SetActive(true);
		}
		if (this.index4 >= 3)
		{
			this.Upgrade4[2].SetActive(true);
		}
		if (this.index4 >= 4)
		{
			this.Upgrade4[3].SetActive(true);
		}
		if (this.index6 >= 1)
		{
			this.Upgrade6[0].SetActive(true);
		}
		if (this.index6 >= 2)
		{
			this.Upgrade6[1].SetActive(true);
		}
		if (this.index6 >= 3)
		{
			this.Upgrade6[2].SetActive(true);
		}
		if (this.index6 >= 4)
		{
			this.Upgrade6[3].SetActive(true);
		}
		// A level of 1 or more in slots 6, 7 and 8 also unlocks the matching effect button. This
		// is repeated every frame, and none of these lines ever reverse it.
		if (this.index7 >= 1)
		{
			this.Upgrade7[0].SetActive(true);
			this.EffUpgradeFire.GetComponent<Collider>().enabled = true;
			this.EffUpgradeFire.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		if (this.index7 >= 2)
		{
			this.Upgrade7[1].SetActive(true);
		}
		if (this.index7 >= 3)
		{
			this.Upgrade7[2].SetActive(true);
		}
		if (this.index7 >= 4)
		{
			this.Upgrade7[3].SetActive(true);
		}
		if (this.index8 >= 1)
		{
			this.Upgrade8[0].SetActive(true);
			this.EffUpgradePoison.GetComponent<Collider>().enabled = true;
			this.EffUpgradePoison.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		if (this.index8 >= 2)
		{
			this.Upgrade8[1].SetActive(true);
		}
		if (this.index8 >= 3)
		{
			this.Upgrade8[2].SetActive(true);
		}
		if (this.index8 >= 4)
		{
			this.Upgrade8[3].SetActive(true);
		}
		if (this.index9 >= 1)
		{
			this.Upgrade9[0].SetActive(true);
			this.EffUpgradeIce.GetComponent<Collider>().enabled = true;
			this.EffUpgradeIce.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		if (this.index9 >= 2)
		{
			this.Upgrade9[1].SetActive(true);
		}
		if (this.index9 >= 3)
		{
			this.Upgrade9[2].SetActive(true);
		}
		if (this.index9 >= 4)
		{
			this.Upgrade9[3].SetActive(true);
		}
		if (this.index10 >= 1)
		{
			this.Upgrade10[0].SetActive(true);
		}
		if (this.index10 >= 2)
		{
			this.Upgrade10[1].SetActive(true);
		}
		if (this.index10 >= 3)
		{
			this.Upgrade10[2].SetActive(true);
		}
		if (this.index10 >= 4)
		{
			this.Upgrade10[3].SetActive(true);
		}
		if (this.index11 >= 1)
		{
			this.Upgrade11[0].SetActive(true);
		}
		if (this.index11 >= 2)
		{
			this.Upgrade11[1].SetActive(true);
		}
		if (this.index11 >= 3)
		{
			this.Upgrade11[2].SetActive(true);
		}
		if (this.index11 >= 4)
		{
			this.Upgrade11[3].SetActive(true);
		}
		if (this.index12 >= 1)
		{
			this.Upgrade12[0].SetActive(true);
		}
		if (this.index12 >= 2)
		{
			this.Upgrade12[1].SetActive(true);
		}
		if (this.index12 >= 3)
		{
			this.Upgrade12[2].SetActive(true);
		}
		if (this.index12 >= 4)
		{
			this.Upgrade12[3].SetActive(true);
		}
		// Shows the cost text and description for the selected slot at its current level; the star
		// figures here must equal the thresholds checked in OnclickUpdate. Level 4 shows a cost of
		// 0 and an empty description. Selections 4 and 12 to 15 match no case, so whatever text
		// was last written stays on screen.
		switch (this.indexUpgrade)
		{
		case 0:
			// Example: index1 at 2 shows a cost of 9, the same amount OnclickUpdate checks and
			// deducts on the next upgrade of this slot.
			switch (this.index1)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 20% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 40% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "9";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 65% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 100% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 1:
			switch (this.index2)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "5% chance x3 damage when shoot on head";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "9";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "7% chance x3 damage when shoot on head";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "10% chance x3 damage when shoot on head";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "15";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "15% chance x3 damage when shoot on head";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 2:
			switch (this.index3)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Shoot 2 arrows but Decrease  50% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Shoot 2 arrows but Decrease  35% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Shoot 3 arrows but Decrease  25% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "24";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Shoot 3 arrows but Decrease  0% normal dame";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 3:
			switch (this.index4)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 1000 health wall and Reflects monster 100 damage once attack";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 2000 health wall and Reflects monster 150 damage once attack";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "9";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 3000 health wall and Reflects monster 200 damage once attack";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 4000 health wall and Reflects monster 300 damage once attack";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 5:
			switch (this.index6)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 500 health tower";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 1000 health tower";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "9";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 1500 health tower";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 2000 health tower";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 6:
			switch (this.index7)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 2 seconds, withdraw blood 100 monster";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 2 seconds, withdraw blood 150 monster";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 2 seconds, withdraw blood 200 monster";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 1 seconds, withdraw blood 250 monster";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 7:
			switch (this.index8)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 1 seconds, withdraw 80 blood monster 5 times";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 1 seconds, withdraw 120 blood monster 6 times";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 1 seconds, withdraw 160 blood monster 7 times";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "after 1 seconds, withdraw  200 blood monster 10 times";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 8:
			switch (this.index9)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "3";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Slow monster 20% speed in 2 seconds";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Slow monster 30% speed in 3 seconds";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Slow monster 40% speed in 3 seconds";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Slow monster 50% speed in 4 seconds";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 9:
			switch (this.index10)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Create one explosion, monster near it takes 100 blood";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Create one explosion, monster near it takes 150 blood";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Create one explosion, monster near it takes 250 blood";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "24";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "Create one explosion, monster near it takes 400 blood";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 10:
			switch (this.index11)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 50 damage poison, cumulative 10% damage poison in 2 times";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 70 damage poison, cumulative 15% damage poison in 2 times";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 100 damage poison, cumulative 20% damage poison in 3 times";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "24";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "increase 150 damage poison, cumulative 30% damage poison in 5 times";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		case 11:
			switch (this.index12)
			{
			case 0:
				this.TexhMeshStarUpgrade.text = "6";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "20% chance to freeze monsters in 4s,after this time the monsters will lose 1000 blood";
				this.TexhMeshDES.Commit();
				break;
			case 1:
				this.TexhMeshStarUpgrade.text = "12";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "20% chance to freeze monsters in 4s,after this time the monsters will lose 2000 blood";
				this.TexhMeshDES.Commit();
				break;
			case 2:
				this.TexhMeshStarUpgrade.text = "18";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "20% chance to freeze monsters in 4s, after this time the monsters will lose 3000 blood";
				this.TexhMeshDES.Commit();
				break;
			case 3:
				this.TexhMeshStarUpgrade.text = "24";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = "20% chance to freeze monsters in 4s, after this time the monsters will lose 4000 blood";
				this.TexhMeshDES.Commit();
				break;
			case 4:
				this.TexhMeshStarUpgrade.text = "0";
				this.TexhMeshStarUpgrade.Commit();
				this.TexhMeshDES.text = string.Empty;
				this.TexhMeshDES.Commit();
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Each of the four panel handlers activates its own panel and deactivates the other three. So
	/// after any of them exactly one of systemUpgradePlayer, systemUpgradeBow, systemShop and
	/// systemStarShop is active.
	/// </summary>
	private void OnclickUpgradePlayer()
	{
		this.systemUpgradePlayer.SetActive(true);
		this.systemUpgradeBow.SetActive(false);
		this.systemShop.SetActive(false);
		this.systemStarShop.SetActive(false);
	}

	private void OnclickUpgradeBow()
	{
		this.systemUpgradePlayer.SetActive(false);
		this.systemShop.SetActive(false);
		this.systemUpgradeBow.SetActive(true);
		this.systemStarShop.SetActive(false);
		// Acts once only. Moving index from 5 to 6 makes later visits skip this, and Start will
		// not show _handBow again.
		if (VariableSave.index == 5)
		{
			VariableSave.index = 6;
			this._handBow.SetActive(false);
		}
	}

	private void OnclickShop()
	{
		this.systemShop.SetActive(true);
		this.systemUpgradePlayer.SetActive(false);
		this.systemUpgradeBow.SetActive(false);
		this.systemStarShop.SetActive(false);
	}

	/// <summary>
	/// Loads the SelectHero scene asynchronously. Every change made on this screen has already been
	/// written to VariableSave when it happened, so nothing is copied here first.
	/// </summary>
	private void OnclickBack()
	{
		Application.LoadLevelAsync("SelectHero");
	}

	/// <summary>
	/// Selects an upgrade slot from the ButtonIndex on the clicked item's GameObject, opens the
	/// upgrade popup and shows that slot's sprite. Update fills in the cost and text on the next
	/// frame.
	/// </summary>
	private void OnclickUpgrade(tk2dUIItem uiitem)
	{
		this.indexUpgrade = uiitem.gameObject.GetComponent<ButtonIndex>().index;
		this.systemUpgradeall.SetActive(true);
		this.spriteSkill.SetSprite(this.nameUpdate[this.indexUpgrade]);
	}

	/// <summary>
	/// Closes both popups, whichever is open; indexUpgrade keeps its value.
	/// </summary>
	private void Onclickclose()
	{
		this.systemUpgradeall.SetActive(false);
		this.systemShopAll.SetActive(false);
	}

	/// <summary>
	/// Tries to raise the selected slot by one level. The balance is reloaded from VariableSave
	/// first, and the cost comes from the slot's current level. The level and the balance change
	/// together, and only when the balance covers the cost. Example: with 10 stars and index1 at 2
	/// the cost is 9, leaving index1 at 3 and 1 star. With 8 stars nothing changes and the warning
	/// blinks the counter.
	/// </summary>
	private void OnclickUpdate()
	{
		this.starAll = VariableSave.key_Star_All;
		switch (this.indexUpgrade)
		{
		case 0:
			// A level of 4 matches no case, so a slot at the cap is left as is, with no message
			// and no charge.
			switch (this.index1)
			{
			case 0:
				if (this.starAll >= 3)
				{
					this.index1++;
					this.starAll -= 3;
				}
				else
				{
					// The failure path is repeated in every case: show a message, point
					// updateColorCallback at the star counter's colour, and start a 0.05 second
					// fade out and back in.
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6)
				{
					this.index1++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 9)
				{
					this.index1++;
					this.starAll -= 9;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 12)
				{
					this.index1++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 1:
			switch (this.index2)
			{
			case 0:
				if (this.starAll >= 6)
				{
					this.index2++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 9)
				{
					this.index2++;
					this.starAll -= 9;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 12)
				{
					this.index2++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 15)
				{
					this.index2++;
					this.starAll -= 15;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 2:
			switch (this.index3)
			{
			case 0:
				if (this.starAll >= 6)
				{
					this.index3++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 12)
				{
					this.index3++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 18)
				{
					this.index3++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 24)
				{
					this.index3++;
					this.starAll -= 24;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 3:
			switch (this.index4)
			{
			case 0:
				if (this.starAll >= 3 && this.index4 < 4)
				{
					this.index4++;
					this.starAll -= 3;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6 && this.index4 < 4)
				{
					this.index4++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 9 && this.index4 < 4)
				{
					this.index4++;
					this.starAll -= 9;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 12 && this.index4 < 4)
				{
					this.index4++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		// Slot 4 has no upgrade, so choosing it spends nothing; the write-back below still runs.
		case 4:
			break;
		case 5:
			switch (this.index6)
			{
			case 0:
				if (this.starAll >= 3 && this.index6 < 4)
				{
					this.index6++;
					this.starAll -= 3;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6 && this.index6 < 4)
				{
					this.index6++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 9 && this.index6 < 4)
				{
					this.index6++;
					this.starAll -= 9;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 12 && this.index6 < 4)
				{
					this.index6++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 6:
			switch (this.index7)
			{
			case 0:
				if (this.starAll >= 3 && this.index7 < 4)
				{
					this.index7++;
					this.starAll -= 3;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6 && this.index7 < 4)
				{
					this.index7++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 12 && this.index7 < 4)
				{
					this.index7++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 18 && this.index7 < 4)
				{
					this.index7++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 7:
			switch (this.index8)
			{
			case 0:
				if (this.starAll >= 3)
				{
					this.index8++;
					this.starAll -= 3;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6)
				{
					this.index8++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 12)
				{
					this.index8++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 18)
				{
					this.index8++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 8:
			switch (this.index9)
			{
			case 0:
				if (this.starAll >= 3)
				{
					this.index9++;
					this.starAll -= 3;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 6)
				{
					this.index9++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 12)
				{
					this.index9++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 18)
				{
					this.index9++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 9:
			switch (this.index10)
			{
			case 0:
				if (this.starAll >= 6)
				{
					this.index10++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 12)
				{
					this.index10++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 18)
				{
					this.index10++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 24)
				{
					this.index10++;
					this.starAll -= 24;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 10:
			switch (this.index11)
			{
			case 0:
				if (this.starAll >= 6)
				{
					this.index11++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 12)
				{
					this.index11++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 18)
				{
					this.index11++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 24)
				{
					this.index11++;
					this.starAll -= 24;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		case 11:
			switch (this.index12)
			{
			case 0:
				if (this.starAll >= 6)
				{
					this.index12++;
					this.starAll -= 6;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 1:
				if (this.starAll >= 12)
				{
					this.index12++;
					this.starAll -= 12;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 2:
				if (this.starAll >= 18)
				{
					this.index12++;
					this.starAll -= 18;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			case 3:
				if (this.starAll >= 24)
				{
					this.index12++;
					this.starAll -= 24;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
				break;
			}
			break;
		}
		// Writes every level and the balance back on each call, including failed or capped
		// attempts, where the values are unchanged. The key mapping mirrors the one in Start.
		VariableSave.upgradeEffBow3 = this.index12;
		VariableSave.upgradeEffBow2 = this.index11;
		VariableSave.upgradeEffBow1 = this.index10;
		VariableSave.upgradeBow3 = this.index9;
		VariableSave.upgradeBow2 = this.index8;
		VariableSave.upgradeBow1 = this.index7;
		VariableSave.key_tower = this.index6;
		VariableSave.key_Wall = this.index4;
		VariableSave.upgradePlayer3 = this.index3;
		VariableSave.upgradePlayer2 = this.index2;
		VariableSave.upgradePlayer1 = this.index1;
		VariableSave.key_Star_All = this.starAll;
	}

	/// <summary>
	/// Selects a shop item (12 to 15) and opens the shop popup with its price and text; OnclickBuy
	/// later acts on the same indexUpgrade. Any other index opens the popup without changing its
	/// text.
	/// </summary>
	private void OnclickShopAll(tk2dUIItem uiitem)
	{
		// As in OnclickUpgrade, the index comes from the clicked item's ButtonIndex. It overwrites
		// any upgrade slot selected before, so Update stops refreshing the upgrade text until an
		// upgrade is chosen again.
		this.indexUpgrade = uiitem.gameObject.GetComponent<ButtonIndex>().index;
		this.systemShopAll.SetActive(true);
		switch (this.indexUpgrade)
		{
		case 12:
			this.star.SetActive(false);
			// Item 12 shows a money price and hides the star icon. Items 13 to 15 reuse this field
			// for a star price of 5, and TexhMeshNumber shows the quantity granted, 2 or 5.
			this.TexhMeshNumberUSD.text = "4.99$";
			this.TexhMeshNumberUSD.Commit();
			this.TexhMeshNumber.text = string.Empty;
			this.TexhMeshNumber.Commit();
			this.TexhMeshDESSHOP.text = "Angela , Hero girl with great strength and remove ads";
			this.TexhMeshDESSHOP.Commit();
			this.Image[0].SetActive(false);
			this.Image[1].SetActive(false);
			this.Image[2].SetActive(false);
			break;
		case 13:
			this.star.SetActive(true);
			this.TexhMeshNumberUSD.text = "5";
			this.TexhMeshNumberUSD.Commit();
			this.TexhMeshNumber.text = "2";
			this.TexhMeshNumber.Commit();
			this.TexhMeshDESSHOP.text = "increase 2 skill Fire";
			this.TexhMeshDESSHOP.Commit();
			this.Image[0].SetActive(true);
			this.Image[1].SetActive(false);
			this.Image[2].SetActive(false);
			break;
		case 14:
			this.star.SetActive(true);
			this.TexhMeshNumberUSD.text = "5";
			this.TexhMeshNumberUSD.Commit();
			this.TexhMeshNumber.text = "5";
			this.TexhMeshNumber.Commit();
			this.TexhMeshDESSHOP.text = "increase 5 skill Freeze";
			this.TexhMeshDESSHOP.Commit();
			this.Image[0].SetActive(false);
			this.Image[1].SetActive(true);
			this.Image[2].SetActive(false);
			break;
		case 15:
			this.star.SetActive(true);
			this.TexhMeshNumberUSD.text = "5";
			this.TexhMeshNumberUSD.Commit();
			this.TexhMeshNumber.text = "5";
			this.TexhMeshNumber.Commit();
			this.TexhMeshDESSHOP.text = "increase 5 skill recover health tower";
			this.TexhMeshDESSHOP.Commit();
			this.Image[0].SetActive(false);
			this.Image[1].SetActive(false);
			this.Image[2].SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Registers this instance with InAppController before asking the IOSInAppPurchaseManager
	/// singleton to restore earlier purchases.
	/// </summary>
	private void Restore()
	{
		InAppController.scriptUpgrade = this;
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.RestorePurchases();
	}

	/// <summary>
	/// Buys the item last chosen in OnclickShopAll. Item 12 is handed to InAppController for
	/// payment. The star items spend 5 from VariableSave directly and store the new skill count at
	/// once. Any other indexUpgrade, such as an upgrade slot still selected, does nothing.
	/// </summary>
	private void OnclickBuy()
	{
		switch (this.indexUpgrade)
		{
		// Every real-money path in this class sets InAppController.scriptUpgrade before calling
		// out, so this instance is the registered one when the call is made.
		case 12:
			InAppController.scriptUpgrade = this;
			InAppController.Buy("com.welritec.hero.shot.giant.angelahero");
			break;
		case 13:
			// The cap is checked before adding, so the count can end above it. From 46 a purchase
			// gives 48 and the next one is refused, while from 47 it gives 49. At or above the cap
			// the click does nothing and shows no message.
			if (this.skillFire < 48)
			{
				// Example: with 7 stars and skillFire at 10, this leaves 2 stars and skillFire at
				// 12.
				if (VariableSave.key_Star_All >= 5)
				{
					VariableSave.key_Star_All -= 5;
					this.skillFire += 2;
					VariableSave.key_skillFire = this.skillFire;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
			}
			break;
		case 14:
			// Same pattern with a cap of 45 and steps of 5: from 40 the count reaches 45, and
			// further purchases are refused without a message.
			if (this.skillIce < 45)
			{
				if (VariableSave.key_Star_All >= 5)
				{
					VariableSave.key_Star_All -= 5;
					this.skillIce += 5;
					VariableSave.key_skillIce = this.skillIce;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
			}
			break;
		case 15:
			// The recover skill follows the same cap of 45, step of 5 and cost of 5 stars as the
			// freeze skill above.
			if (this.skillRecover < 45)
			{
				if (VariableSave.key_Star_All >= 5)
				{
					VariableSave.key_Star_All -= 5;
					this.skillRecover += 5;
					VariableSave.key_SkillRecover = this.skillRecover;
				}
				else
				{
					IOSMessage.Create("Message", "Not enough star");
					this.updateColorCallback = delegate(Color val)
					{
						this.TexhMeshStarAll.color = val;
					};
					base.StartCoroutine(this.fade(this.TexhMeshStarAll.gameObject, this.updateColorCallback, 0.05f));
				}
			}
			break;
		}
	}

	/// <summary>
	/// The fourth panel handler, following the same one-active rule as the other three.
	/// </summary>
	private void OnclickStar()
	{
		this.systemStarShop.SetActive(true);
		this.systemShop.SetActive(false);
		this.systemUpgradePlayer.SetActive(false);
		this.systemUpgradeBow.SetActive(false);
	}

	/// <summary>
	/// The four star packs differ only in product identifier, and each registers this instance
	/// first. Their identifiers must match the cases BuySuccess credits, or a completed purchase
	/// adds nothing.
	/// </summary>
	private void OnclickBuy1()
	{
		InAppController.scriptUpgrade = this;
		InAppController.Buy("com.welritec.hero.shot.giant.6star");
	}

	private void OnclickBuy2()
	{
		InAppController.scriptUpgrade = this;
		InAppController.Buy("com.welritec.hero.shot.giant.40star");
	}

	private void OnclickBuy3()
	{
		InAppController.scriptUpgrade = this;
		InAppController.Buy("com.welritec.hero.shot.giant.100star");
	}

	private void OnclickBuy4()
	{
		InAppController.scriptUpgrade = this;
		InAppController.Buy("com.welritec.hero.shot.giant.250star");
	}

	/// <summary>
	/// Credits a completed purchase by identifier. The hero item sets key_HeroGirl to 1, which
	/// Update picks up on the next frame. Each star pack adds its count to the balance reloaded
	/// from VariableSave. An unrecognised identifier leaves the balance unchanged, though it is
	/// still written back. Example: 12 stars plus the 40-star pack gives 52.
	/// </summary>
	public void BuySuccess(string inAppID)
	{
		this.starAll = VariableSave.key_Star_All;
		// The switch compares full strings, so the identifiers passed to InAppController.Buy in
		// this class must match these exactly.
		switch (inAppID)
		{
		case "com.welritec.hero.shot.giant.angelahero":
			VariableSave.key_HeroGirl = 1;
			break;
		case "com.welritec.hero.shot.giant.6star":
			this.starAll += 6;
			break;
		case "com.welritec.hero.shot.giant.40star":
			this.starAll += 40;
			break;
		case "com.welritec.hero.shot.giant.100star":
			this.starAll += 100;
			break;
		case "com.welritec.hero.shot.giant.250star":
			this.starAll += 250;
			break;
		}
		// Stored even for the hero item, where starAll was only reloaded and is written back
		// unchanged.
		VariableSave.key_Star_All = this.starAll;
	}

	/// <summary>
	/// Blinks a colour target. It tweens the callback from opaque white to fully transparent over
	/// time seconds, waits that long, then tweens back to opaque. With 0.05 the whole blink lasts
	/// about 0.1 seconds. The end colour is always opaque white, whatever colour the text had
	/// before. Each call starts its own coroutine and tweens, so quick repeated failures can
	/// overlap on the same text.
	/// </summary>
	private IEnumerator fade(GameObject obj, Action<Color> method, float time)
	{
		LeanTween.value(obj, method, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), time).setEase(LeanTweenType.linear);
		// WaitForSeconds uses scaled time, so this pause relies on the Time.timeScale of 1 set in
		// Start.
		yield return new WaitForSeconds(time);
		// Starts only after the wait, so the fade back does not compete with the fade out.
		LeanTween.value(obj, method, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), time).setEase(LeanTweenType.linear);
		yield break;
	}
}
