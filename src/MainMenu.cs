/*
 * Runs a three-screen menu drawn with the immediate-mode GUI: the main screen, map selection and
 * weapon selection. The flags showMain, showLevels and showWeapons are tested in that order on
 * each OnGUI pass, so only the first true one is drawn, and buttons move between screens by
 * flipping them. Progress and settings persist in PlayerPrefs under TotalCash, Map2Status,
 * Weapon2Status, CurrentWeapon and Sound. Buying an item subtracts its price from TotalCash and
 * sets its status key to 1. Choosing a weapon stores CurrentWeapon and loads the scene whose build
 * index is mapNum.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
		
		// GUI Textures
		public Texture2D texTitle;
		public Texture2D texMainBG;
		public Texture2D texPlay;
		public Texture2D texHelp;
		public Texture2D texMoreApps;
		public Texture2D texShare;
	
		public Texture2D musicOn;
		public Texture2D musicOff;
		
		public Texture2D quitDB;
		public Texture2D texYes;
		public Texture2D texNo;
		public Texture2D transparentBG;
		
		public Texture2D texMapBG;
		public Texture2D mapRuralView;
		public Texture2D mapUrbanView;
		public Texture2D mapUrbanViewLock;
		public Texture2D mapUrbanViewUnlock;
		
		public Texture2D texWeaponBG;
		public Texture2D weaponM24;
		public Texture2D weaponM24Semi;
		public Texture2D weaponM24SemiLock;
		public Texture2D weaponM24SemiUnlock;
		public Texture2D backBtn;
		/// <summary>
		/// Drawn beside the live TotalCash value in the top-right corner whenever the quit dialog
		/// is closed.
		/// </summary>
		public Texture2D texCash;
		
		// Main Menu Varaibles
		public bool isQuit;
		public bool showMain = true;
		public bool showLevels;
		public bool showWeapons;
		public bool muted;
		
		public string sound;
		/// <summary>
		/// Build index handed to Application.LoadLevel: 1 after picking the rural map, 2 after the
		/// urban one.
		/// </summary>
		public int mapNum;
		
		public GUISkin guiSkin;
		public AudioClip playClickSound;
		
		public virtual void Start ()
		{
			SoundCheck();
			// GetInt returns 0 for a missing key, so writing each value back stores the key with 0
			// on first launch and leaves an existing value as it is.
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") );
			PlayerPrefs.Save();
			
			PlayerPrefs.SetInt("Map2Status", PlayerPrefs.GetInt("Map2Status"));
			PlayerPrefs.Save();
			
			PlayerPrefs.SetInt("Weapon2Status", PlayerPrefs.GetInt("Weapon2Status"));
			PlayerPrefs.Save();
			
			PlayerPrefs.SetInt("CurrentWeapon", PlayerPrefs.GetInt("CurrentWeapon"));
			PlayerPrefs.Save();
			
			// Runs after SoundCheck and replaces what it read, so the menu always opens with sound
			// on, whatever Sound holds.
			muted = false;
		}
		
		
		public virtual void Update ()
		{
			// Volume is reapplied from muted on every frame, so muted is the value that decides
			// loudness: 0.8 when false, 0 when true.
			if(!muted)
				audio.volume = 0.8f;
			else
			if(muted == true)
				audio.volume = 0f;
		}
	
	
		public virtual void OnGUI ()
		{
			// customStyles[0] styles the image buttons and customStyles[2] styles the cash label,
			// so the assigned skin needs at least three custom styles.
			GUI.skin = guiSkin;
			
			
		// Main Menu
		if(showMain)
		{
			// Draw Title
			GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.25f, Screen.height * 0.2f), texTitle);
			
			// While the quit dialog is open these buttons are not drawn, so nothing behind the
			// dialog can be clicked.
			if(!isQuit)
			{
				// Start Playing
				if(GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.8f, Screen.width * 0.275f, Screen.height * 0.35f), texPlay, guiSkin.customStyles[0]))
				{
					// PlayClipAtPoint plays through a temporary source rather than this object's
					// AudioSource, so the muted volume does not apply to the click.
					AudioSource.PlayClipAtPoint(playClickSound, this.transform.position);
					showMain = false;
					showLevels = true;
				}
				
				// More Games
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.85f, Screen.width * 0.2f, Screen.height * 0.15f), texMoreApps, guiSkin.customStyles[0]))
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Dev+Team");
			
				
				// Sound
				if(!muted)
				{
					// The icon shows the current state, and a click flips it. The choice is saved
					// as "muted" or "enabled", the two strings SoundCheck recognises.
					if(GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.85f, Screen.width * 0.125f, Screen.height * 0.125f), musicOn, guiSkin.customStyles[0]))
					{
						audio.volume = 0;
						muted = true;
						PlayerPrefs.SetString("Sound","muted");
						PlayerPrefs.Save();
					}
				}
				else
				if(muted == true)
				{
					if(GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.85f, Screen.width * 0.125f, Screen.height * 0.125f), musicOff, guiSkin.customStyles[0]))
					{
						audio.volume = 0.8f;
						muted = false;
						PlayerPrefs.SetString("Sound","enabled");
						PlayerPrefs.Save();
					}
				}
				
				// GetKey stays true while Escape is held, so these writes repeat each frame until
				// the dialog hides this block. Opening the dialog also mutes, and only No writes
				// "enabled" back.
				if(Input.GetKey(KeyCode.Escape))
			 	{
			 		isQuit = true;
					audio.volume = 0;
					muted = true;
					PlayerPrefs.SetString("Sound","muted");
					PlayerPrefs.Save();
			 	}
			}
		
		}
			
		
		// Map Selection
		else
		if(showLevels)
		{
			// Multiplying by 0 and 1 spans the whole screen, and the buttons are drawn over it.
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texMapBG);
			
			// Back Btn
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.075f), backBtn, guiSkin.customStyles[0]))
			{
				showMain = true;
				showLevels = false;
			}
			
			// Rural View
			if(GUI.Button(new Rect(Screen.width * 0.12f, Screen.height * 0.175f, Screen.width * 0.4f, Screen.height * 0.6f), mapRuralView, guiSkin.customStyles[0]))
			{
				showWeapons = true;
				showLevels = false;
				// Scene 1 is the rural map. The value is kept until another map is picked,
				// including after Back from the weapon screen.
				mapNum = 1;
				AudioSource.PlayClipAtPoint(playClickSound, this.transform.position);
			}
				
			// Unlocking costs 3000. With 3200 cash and Map2Status 0, a click stores status 1 and
			// leaves 200 cash. Below 3000, the locked image takes the same rectangle. Once the
			// status is 1, neither image is drawn.
			if(PlayerPrefs.GetInt("TotalCash") >= 3000)
			{
				// Urban View Unlock
				if(PlayerPrefs.GetInt("Map2Status") == 0)
				{
					if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.175f, Screen.width * 0.4f, Screen.height * 0.6f), mapUrbanViewUnlock, guiSkin.customStyles[0]))
					{
						// The status check below runs later in the same pass, so the playable
						// urban button replaces the unlock image at once.
						PlayerPrefs.SetInt("Map2Status", 1);
						PlayerPrefs.Save();
						
						PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 3000);
						PlayerPrefs.Save();
					}
				}
			}
			else
			{
				// Urban View Lock
				if(PlayerPrefs.GetInt("Map2Status") == 0)
				{
					if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.175f, Screen.width * 0.4f, Screen.height * 0.6f), mapUrbanViewLock, guiSkin.customStyles[0]))
					{
					}
				}
			}
				
			// Urban View
			if(PlayerPrefs.GetInt("Map2Status") == 1)
			{
				// Reached only after the map has been bought, since Map2Status is set to 1 only at
				// the unlock click.
				if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.175f, Screen.width * 0.4f, Screen.height * 0.6f), mapUrbanView, guiSkin.customStyles[0]))
				{
					showWeapons = true;
					showLevels = false;
					mapNum = 2;
					AudioSource.PlayClipAtPoint(playClickSound, this.transform.position);
				}
			}
			
		}
		
		
		// Weapon Selection
		else
		if(showWeapons)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texWeaponBG);
			
			// Back Btn
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.075f), backBtn, guiSkin.customStyles[0]))
			{
				// Returns to map selection. mapNum keeps the last choice.
				showLevels = true;
				showWeapons = false;
			}
			
			// M24 Bolt Sniper Rifle
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.22f, Screen.width * 0.4f, Screen.height * 0.7f), weaponM24, guiSkin.customStyles[0]))
			{
				AudioSource.PlayClipAtPoint(playClickSound, this.transform.position);
				
				// The gameplay look scripts read this key: 1 selects the object named M24_Gun and
				// 2 selects M24_Semi.
				PlayerPrefs.SetInt("CurrentWeapon", 1);
				PlayerPrefs.Save();
				
				// The coroutine starts the device activity indicator, then LoadLevel begins
				// switching to the chosen map scene.
				StartCoroutine(showLoadingLevels());
				Application.LoadLevel(mapNum);	
			}
			
			// Same purchase pattern as the urban map at a price of 1500. For example, 1600 cash
			// drops to 100 and Weapon2Status becomes 1.
			if(PlayerPrefs.GetInt("TotalCash") >= 1500)
			{
				// M24 Semi Sniper
				if(PlayerPrefs.GetInt("Weapon2Status") == 0)
				{
					if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.22f, Screen.width * 0.4f, Screen.height * 0.7f), weaponM24SemiUnlock, guiSkin.customStyles[0]))
					{
						PlayerPrefs.SetInt("Weapon2Status", 1);
						PlayerPrefs.Save();
						
						PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 1500);
						PlayerPrefs.Save();
					}
				}
			}
			else
			{
				// M24 Semi Sniper Lock
				if(PlayerPrefs.GetInt("Weapon2Status") == 0)
				{
					if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.22f, Screen.width * 0.4f, Screen.height * 0.7f), weaponM24SemiLock, guiSkin.customStyles[0]))
					{
					}
				}
			}
			
			// M24 Semi Sniper Play
			if(PlayerPrefs.GetInt("Weapon2Status") == 1)
			{
				if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.22f, Screen.width * 0.4f, Screen.height * 0.7f), weaponM24Semi, guiSkin.customStyles[0]))
				{
					AudioSource.PlayClipAtPoint(playClickSound, this.transform.position);
					
					// Same launch sequence as the bolt rifle, but it stores weapon 2.
					PlayerPrefs.SetInt("CurrentWeapon", 2);
					PlayerPrefs.Save();
					
					StartCoroutine(showLoadingLevels());
					Application.LoadLevel(mapNum);	
				}
			}
		}
		
		
		// Checked after the screen branches so the dimmed background and dialog draw on top.
		// isQuit is set only from the main screen.
		if(isQuit)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), transparentBG);
			
			// Draw QuitDB
			GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.35f, Screen.width * 0.4f, Screen.height * 0.3f), quitDB);
			
			// No
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.525f, Screen.width * 0.075f, Screen.height * 0.1f), texNo, guiSkin.customStyles[0]))
			{
				// Cancelling undoes the mute that Escape applied and saves "enabled".
				isQuit = false;
				audio.volume = 0.8f;
				muted = false;
				PlayerPrefs.SetString("Sound", "enabled");
				PlayerPrefs.Save();
			}
			
			// Yes
			if(GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.525f, Screen.width * 0.075f, Screen.height * 0.075f), texYes, guiSkin.customStyles[0]))
				Application.Quit();
		}
		
		
		// Draw Cash Image
		if(!isQuit)
		{
			// Reads TotalCash every pass, so a purchase shows its deduction on the next frame.
			GUI.DrawTexture(new Rect(Screen.width * 0.825f, Screen.height * 0f, Screen.width * 0.075f, Screen.height * 0.1f), texCash);
			GUI.Label(new Rect(Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.1f, Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString(), guiSkin.customStyles[2]);
		}
	}
	
	
	public virtual void SoundCheck ()
	{
		// Any value other than "enabled" or "muted", including a missing key, leaves muted as it
		// was.
		sound = PlayerPrefs.GetString("Sound");
		
		if(sound == "enabled")
			muted = false;
		else
		if(sound == "muted")
			muted = true;
	}
	
	
	/// <summary>
	/// Shows the large activity indicator for 5 seconds, or until the menu is destroyed.
	/// </summary>
	public virtual IEnumerator showLoadingLevels ()
	{
		// The style is set before the indicator starts.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(5);
		Handheld.StopActivityIndicator();
	}
	
	
	// Loading a map destroys the menu and its coroutine before the indicator is stopped there.
	public virtual void OnDestroy ()
	{
		Handheld.StopActivityIndicator();
	}
}
