/*
 * Holds the player's ammo and medpack counts. Each GUI pass draws them, with the current weapon's
 * name, in two label groups near the bottom right of the screen. Weapon.reload reads and spends
 * ammo through getQty and changeQty, which use the field names as keys.
 */
using UnityEngine;

public class InvGUI : MonoBehaviour {

	private int pistolAmmo1 = 0;
	private int medpacks = 0;
	
	private GameObject player;
	private EquipmentHandler master;
	public Font myFont;
	
	void Start() {
		player = GameObject.FindGameObjectWithTag("Player");
		master = (EquipmentHandler) player.GetComponent("EquipmentHandler");
	}
	
	void OnGUI() {
		GUIStyle guiStyle1 = new GUIStyle();
		guiStyle1.normal.textColor = Color.white;
		guiStyle1.font = myFont;
		guiStyle1.fontSize = 16;
		
		// The vertical offset uses integer math, so a 1080-pixel screen puts the group at 918.
		GUI.BeginGroup(new Rect(Screen.width - 120, 17 * Screen.height / 20, 200, 60));
		GUI.Label(new Rect(0, 0, 200, 200), master.getCurrentWeapon().getDisplayName(), guiStyle1);
		if (master.getCurrentWeapon().getEquipClass() == "firearm") {
			GUI.Label(new Rect(0, 20, 200, 200), master.getCurrentWeapon().getClipLeft().ToString()+'/'+pistolAmmo1.ToString(), guiStyle1);
		}
		GUI.EndGroup();
		
		GUIStyle guiStyle2 = new GUIStyle();
		guiStyle2.normal.textColor = Color.white;
		guiStyle2.font = myFont;
		guiStyle2.fontSize = 16;
		
		GUI.BeginGroup(new Rect(Screen.width - 280, 17 * Screen.height / 20, 200, 60));
		GUI.Label(new Rect(0, 0, 200, 200), "Medpacks (G)", guiStyle2);
		GUI.Label(new Rect(0, 20, 200, 200), medpacks.ToString(), guiStyle2);
		GUI.EndGroup();
	}
	
	public int getQty(string thing) {
		switch (thing) {
		
		case ("pistolAmmo1"): {
			return pistolAmmo1;
		}
		case ("medpacks"): {
			return medpacks;
		}	
		default: {
			return medpacks;
		}
		
		}
	}
	
	public void changeQty(string thing, int amt) {
		switch (thing) {
		
		case ("pistolAmmo1"): {
			pistolAmmo1 += amt;
			break;
		}
		case ("medpacks"): {
			// A withdrawal is ignored once the count is zero, but adding is always allowed; keys
			// other than the two above leave both counts unchanged.
			if ((amt > 0) || (medpacks > 0)){medpacks += amt;}
			break;
		}
		}
	}
}
