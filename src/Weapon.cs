/*
 * Base component for every weapon. Subclasses fill the stat fields in Awake; Start then finds the
 * player, the weapon's child mesh and the InvGUI ammo store, after which subclasses bind Primary
 * and Secondary. Callers steer spread, which is near one when accurate, through aim, noAim,
 * addRecoil and cancelAim, while reload moves rounds from InvGUI into clipLeft and starts the
 * primary attack's reload cooldown.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

    protected string displayName;
    protected string scriptName;
    protected string weaponName;
    protected string pickupName;
    protected GameObject player;

    protected int structure;
    protected int operation;
    protected int impactNoise;  // how loud to other AIs standing near something hit
    protected int sourceNoise;  // how loud the player when he's using it
    protected float spread; // how accurate it is
    protected float aimSpread;
    protected float hipSpread;
    protected float maxSpread;
    protected float stability;  // rate of accuracy for aiming
    protected float instability = 0;  // rate of accuracy rebound
    protected float recoil = 0;  // how much the spread degrades when shooting
    protected float ssmc; // self-sound multiplication coefficient 
    protected string ammoType = null;
    protected float forceConst;
    protected float weight;
    protected float range;
    protected float range2;
    protected float idealRange;
    protected string equipClass;
    protected string specification;
    protected float fireRate = 0f;
    protected int clipSize = 0;
    protected int clipLeft = 0;
    protected float reloadRate;

    protected float HighZone;
    protected float MidZone;
    protected float LowZone;

    protected Attack Primary;
    protected Attack Secondary;
    
    protected virtual void Start() {
    	player = GameObject.FindGameObjectWithTag("Player");
    	// This looks up the child named by weaponName, so Awake must have set that name first.
    	mesh = player.transform.FindChild(weaponName).gameObject;
    	bag = (InvGUI) player.GetComponent("InvGUI");
    }
	
	protected virtual void Awake() {}
	
	public bool reloading = false;

    protected GameObject mesh;
	
    protected virtual void Update() {}
	
	public void aim() {
		if (spread < aimSpread) {
			// Spread is treated as the cosine of an angle. The angle shrinks by stability per
			// second, so spread rises toward 1. Pistol example: .92 is about .4027 radians; with
			// stability .15 and a .02 second frame the angle becomes .3997, giving a spread of
			// about .9212. The check runs before the step, so the last step can go slightly past
			// aimSpread.
			spread = Mathf.Cos(Mathf.Acos(spread) - stability*Time.deltaTime);
		}
	}
	public void noAim() {
		// Above the hip value, spread falls at instability per second. Below it, spread climbs at
		// a sixth of that rate. Within .01 on either side it is left alone.
		if (spread > (hipSpread+.01)) { spread -= (instability*Time.deltaTime);}
		else if (spread < (hipSpread-.01)) { spread +=  (instability*Time.deltaTime/6);}
	}
	
	public void addRecoil() {
		if (spread > maxSpread) {
			spread -= recoil;
		}
	}

	public void decClip() { 
		if (clipLeft > 0) {
			clipLeft--; 
		}
	}
	public void dumpClip() {
		clipLeft = 0;
	}
	
	InvGUI bag;
	public bool reload() {
		if (bag.getQty(ammoType) > 0) {
			((AudioSource) mesh.transform.FindChild("reloadAudio").GetComponent("AudioSource")).Play();
			// Only a stock larger than the free room in the clip is split; a stock equal to or
			// smaller than the room is loaded whole and the bag emptied. With a full clip the room
			// is zero, so this branch leaves the clip full and still starts the cooldown.
			if (bag.getQty(ammoType) > (clipSize - clipLeft)) {
				bag.changeQty(ammoType, -(clipSize-clipLeft));
				clipLeft = clipSize;
				Primary.ReloadCD(reloadRate);
			}
			else {
				clipLeft += bag.getQty(ammoType);
				Primary.ReloadCD(reloadRate);
				bag.changeQty(ammoType, -(bag.getQty(ammoType)));
			}
			Debug.Log(clipLeft);
			return true;
		}
		else {return false;}
	}
	
	public void reload(int amt) {
		// Adds rounds directly, without touching the InvGUI stock or capping at clipSize.
		clipLeft = clipLeft + amt; Primary.ReloadCD(reloadRate);
		Debug.Log(clipLeft);
	}
	
	public void cancelAim() {
		spread = hipSpread;
	}

	public Attack getPrimary() {
		return Primary;
	}
	public Attack getSecondary() {
		return Secondary;
	}
	public float getFireRate() {
		return fireRate;
	}
	public float getReloadRate() {
		return reloadRate;
	}
	public int getClipSize() {
		return clipSize;
	}
	public int getClipLeft() {
		return clipLeft;
	}
    public int getStructure() {
    	return structure;
    }
    public int getOperation() {
    	return operation; 
    }
    public int getImpactNoise() {
    	return impactNoise;
    }
    public int getSourceNoise() {
    	return sourceNoise;
    }
    public float getWeight() {
    	return weight;
    }
    public float getRange() {
    	return range;
    }
	public string getEquipClass() {
		return equipClass;
	}
	public string getSpecification() {
		return specification;
	}
	public string getWeaponName() {
		return weaponName;
	}	
	public float getForceConst() {
		return forceConst;
	}
	public float getSpread() {
		return spread;
	}
	public string getPickupName() { return pickupName; }
	public string getScriptName() { return scriptName; }
	public float getAimSpread() { return aimSpread; }
	public float getLowZone() { return LowZone; }
	public float getMidZone() { return MidZone; }
	public float getHighZone() { return HighZone; }
	public string getAmmoType() {return ammoType;}
	public float getRange2 () { return range2; }
	public string getDisplayName () { return displayName; }
	public float getIdealRange () { return idealRange; }
	public float getHipSpread () { return hipSpread; }
}
