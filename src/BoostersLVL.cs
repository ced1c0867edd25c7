/*
 * Holds static booster flags that other scripts read. Each Set method spends one unit from its
 * PlayerPrefs count, and only when that count is above zero. Shield and invulnerability are timed
 * in Update, for 5 and 30 seconds. Nothing here turns force or speed off after they are set; only
 * Start clears all four flags.
 */
using UnityEngine;

public class BoostersLVL : MonoBehaviour {

	public GameObject shield;

	public static bool shieldActive;
	public static bool forceActive;
	public static bool speedActive;
	public static bool InvulnerabilityActive;

	public float shieldTimer;
	public float InvTimer;

	void Start(){
		shieldActive = false;
		forceActive = false;
		speedActive = false;
		InvulnerabilityActive = false;
	}

	void Update(){
		// Found by tag on the first frame and hidden at once, so the shield appears only after
		// SetShield.
		if (shield == null) {
			shield = GameObject.FindGameObjectWithTag ("Shield");
			shield.SetActive (false);
		}
		if (shieldActive) {
			shieldTimer += 1 * Time.deltaTime;
			if (shieldTimer > 5) {
				shieldActive = false;
				shield.SetActive (false);
			}
		}
		if (InvulnerabilityActive) {
			InvTimer += 1 * Time.deltaTime;
			if (InvTimer > 30) {
				InvulnerabilityActive = false;
			}
		}
	}

	public void SetShield(){
		if (PlayerPrefs.GetInt ("shield") > 0) {
			shield.SetActive (true);
			shieldActive = true;
			// Restarting at zero gives a full 5 seconds even if a shield is already running.
			shieldTimer = 0;
			PlayerPrefs.SetInt ("shield", PlayerPrefs.GetInt ("shield") - 1);
		}
	}

	public void SetForce(){
		if (PlayerPrefs.GetInt ("force") > 0) {
			forceActive = true;
			PlayerPrefs.SetInt ("force", PlayerPrefs.GetInt ("force") - 1);
		}
	}

	public void SetSpeed(){
		if (PlayerPrefs.GetInt ("speed") > 0) {
			speedActive = true;
			PlayerPrefs.SetInt ("speed", PlayerPrefs.GetInt ("speed") - 1);
		}
	}
	public void SetHealth(){
		if (PlayerPrefs.GetInt ("health") > 0) {
			// Adds 50 with no upper limit here, so 80 health becomes 130.
			PlayerHealth.Health += 50;
			PlayerPrefs.SetInt ("health", PlayerPrefs.GetInt ("health") - 1);
		}
	}
	public void SetDead(){
		if (PlayerPrefs.GetInt ("dead") > 0) {
			// The target is whichever enemy WinLose on the main camera currently holds.
			Camera.main.GetComponent<WinLose> ().Enemy.GetComponent<EnemyHealth> ().Health -= 50;
			PlayerPrefs.SetInt ("dead", PlayerPrefs.GetInt ("dead") - 1);
		}
	}
	public void SetInvulnerability(){
		if (PlayerPrefs.GetInt ("invulnerability") > 0) {
			InvulnerabilityActive = true;
			InvTimer = 0;
			PlayerPrefs.SetInt ("invulnerability", PlayerPrefs.GetInt ("invulnerability") - 1);
		}
	}
}
