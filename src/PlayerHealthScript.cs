/*
 * Tracks the player's health in the static currentHealth and draws the health bar, blood flash and
 * score with OnGUI. Start resets health to 100 and the static score killedNum to 0. Each collision
 * with an EnemyBullet object takes 10 while health is above 0 and shows blood for one second. Once
 * health reaches 0 and the action camera is off, OnGUI shows the game-over panel.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {
	/// <summary>
	/// This is static, so other scripts can read it without a reference; Start resets it on each
	/// scene load.
	/// </summary>
	public static float currentHealth;

	public float health = 100.0f;
	
	public GameObject pauseButton;
	public GameObject gameOver;
	public GUIStyle healthsign ;
	public Texture healthbarTexture;
	
	public Texture healthbarTexture1;
	public Texture healthbarTexture2;
	public Texture healthbarTexture3;
	public Texture healthbarTexture4;
	public Texture healthbarTexture5;
	public Texture healthbarTexture6;
	public Texture healthbarTexture7;
	public Texture healthbarTexture8;
	public Texture healthbarTexture9;
	public Texture bloodTexture;
	public bool blood;
	public GUIStyle guiStyle1; 
	
	public GameObject thisCamera;
	
	public float rect11;
	public float rect22;
	public float rect33;
	public float rect44;
	
	public static float killedNum;
	
	public Transform actioncam;
	public GUISkin guiSkin;
	
	private float guiRatio;

	private Vector3 GUIsF;
	
	// Use this for initialization
	void Start () {
		
		currentHealth=100;
		
	gameOver = GameObject.FindGameObjectWithTag("GameOver");
	gameOver.SetActive(false);
		
	killedNum = 0;
	
	
	
		actioncam = GameObject.Find ("AS_ActionCamera").transform;
		
	}
	void Awake()
	{
		// GUI coordinates are laid out for a 1920-wide screen and scaled by width alone. For
		// example, at 1280 wide the ratio is about 0.667, so the 400-wide frame draws about 267
		// pixels wide.
		guiRatio = Screen.width/1920f;
		GUIsF = new Vector3(guiRatio, guiRatio, 1f );  
	}
	
	// Update is called once per frame
	void Update () {
		
		// Holding A or B takes 50 every frame, so health can fall below 0.
		if(Input.GetKey("a"))
		{
		
		currentHealth-=50;
			print ("aaaa"+currentHealth);
		}
		if(Input.GetKey("b"))
		{
		
		currentHealth-=50;
			print ("bbbb"+currentHealth);
		}

		
		// The sound setting is reapplied every frame; any value other than "False" or "True"
		// leaves the listener unchanged.
		if(PlayerPrefs.GetString("SoundOn")== "False")
		{
		
		AudioListener.pause=true;
		
		}
		else if(PlayerPrefs.GetString("SoundOn")== "True")
		{
		AudioListener.pause=false;
		}
		
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.transform.tag== "EnemyBullet")
		{
		print ("Healthbartexture"+currentHealth);
		// Bullets subtract only while health is above 0. Stepping by 10 from 100 lands exactly on
		// 90, 80 and so on, which the exact == checks in OnGUI compare against.
		if(currentHealth>0)
		{	
		
		 currentHealth-= 10;	
			blood=true;
		
			audio.Play();
		
			Invoke ("BloodDie",1f);
		}
			
		}
		
	}
	
	void OnGUI()
	{
		if(blood)
		{
		// This is drawn before GUI.matrix is set, so the overlay covers the real screen rather
		// than the scaled layout.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bloodTexture, ScaleMode.ScaleAndCrop, true, 1.0f);
			
		}
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
		
		GUI.Button(new Rect (20, 75, 400, 60),string.Empty,healthsign);
		
		if(currentHealth==100)
		{
		print ("91-100");
		
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture, ScaleMode.StretchToFill,true,10.0f);
		}	
		
		else if(currentHealth==90)
		{
		print ("81-90");
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture1, ScaleMode.StretchToFill,true,10.0f);
		}	
		else if(currentHealth==80)
		{
		print ("71-80");
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture2, ScaleMode.StretchToFill,true,10.0f);
		}	
		
		else if(currentHealth<=70 && currentHealth>61)
		{
		print ("61-70");
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture3, ScaleMode.StretchToFill,true,10.0f);
		}	
		
		else if(currentHealth<=60 && currentHealth>51)
		{
		
		print ("51-60");
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture4, ScaleMode.StretchToFill,true,10.0f);	
		}	
		
		else if(currentHealth<=50 && currentHealth>41)
		{
		print ("41-50");
			
		
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture5, ScaleMode.StretchToFill,true,10.0f);	
		}	
		
		else if(currentHealth<=40 && currentHealth>31 )
		{
		
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture6, ScaleMode.StretchToFill,true,10.0f);	
		}
		
		else if(currentHealth<=30 && currentHealth>=21)
		{
			print ("21-30");
		
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture7, ScaleMode.StretchToFill,true,10.0f);	
		}
		
		else if(currentHealth<=20 && currentHealth>11)
		{
		print ("20-11");
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture8, ScaleMode.StretchToFill,true,10.0f);	
		}
		
		else if(currentHealth<=10)
		{
		print ("10-1");
		
		
		GUI.DrawTexture(new Rect (55, 80, 350, 50), healthbarTexture9, ScaleMode.StretchToFill,true,10.0f);	
		
		// At no health, game over waits until the action camera is off; then this object destroys itself so it
		// fires only once.
		if(currentHealth<=0 && actioncam.GetComponent<Camera>().enabled==false)
		{	
		pauseButton.SetActive(false);
		thisCamera.SetActive(false);
		gameOver.SetActive(true);
			
			
			AdsManager.SharedObject().ShowBanner();
				AdsManager.SharedObject().ShowAdmobInterstitial();
		Destroy(gameObject);
		
		}	
		
		}
		
		
		
		// The score uses the Inspector rect fields in the 1920-wide layout, because the matrix is
		// already applied.
		GUI.Label (new Rect (rect11,rect22,rect33,rect44), "SCORE : "+killedNum  , guiStyle1);
		
		
		
	}
	void BloodDie()
	{
	blood=false;
		
		
		
	}
}
