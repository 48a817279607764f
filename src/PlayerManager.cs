/*
 * Keeps the player's health, damage reactions and on-screen HUD. Damage arrives through GotHit
 * from trigger colliders and through GotHurt for zombie hits. Both lower health through
 * HealthAdjust, play the low-health clip if the audio source is idle and restart the red flash.
 * Update eases the health bar width toward current health, fades the flash and reads ammo from the
 * current gun, and OnGUI draws all of it each GUI pass.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections.Generic;


public class PlayerManager : MonoBehaviour
{
	/// <summary>
	/// Read by Practice_Level_conditions; when both empty flags are true it starts a delayed game
	/// over.
	/// </summary>
	[HideInInspector]
	public bool m24_Gun_Empty;
	[HideInInspector]
	public bool m24_Semi_Empty;
    public int playerHealth = 100;
    public int terroristBulletDamage = 5;
    public int zombieeHitDamage = 10;
    private bool hurt;
    public Texture2D healthTex;
    public Texture2D criticalHealthTex;
    public Texture2D textureBG;
    public Texture2D hurtTex;
    public Texture2D plus;
    public GUISkin gamePlaySkin;
    public AudioClip bulletHitFX;
    public AudioClip lowHealthFX;
    /// <summary>
    /// Opacity of the hurt overlay; reset to 1.5 on each hit, so it stays above 1 for a while
    /// before fading.
    /// </summary>
    private float hurtTexAlpha;
    /// <summary>
    /// Displayed bar fraction, 0 to 1, lagging behind playerHealth / 100.
    /// </summary>
    private float healthTexWidth;
    private int ammo;
    private Color hurtTexColor;
    private Color originalColor;
	private Gun m24_Gun;
	private Gun m24_Semi;
	
	private static Dictionary<string, int> cw;
	
	
    void Start()
    {
        // Any starting health outside 25..100 is replaced with full health.
        if (playerHealth > 100 || playerHealth<25)
        {
            playerHealth = 100;
        }
        healthTexWidth = 1;
		m24_Gun_Empty = false;
		m24_Semi_Empty = false;
        hurt = false;
        audio.volume = 1;
        hurtTexAlpha = 1.5f;
        // Integer division: a 1920-pixel-wide screen gives font size 38 here, and 25 for the
        // custom style below.
        gamePlaySkin.label.fontSize = Screen.width * 1 / 50;
        gamePlaySkin.customStyles[5].fontSize = Screen.width * 1 / 75;
        hurtTexColor = new Color(1, 1, 1, hurtTexAlpha);
        originalColor = new Color(1, 1, 1, 1);
    }

    void Awake()
    {
    }

    void Update()
    {
        // Moves 10% of the remaining gap each frame: going from 1 toward 0.8, the width becomes
        // 0.98, then 0.962, and so on.
        healthTexWidth = Mathf.Lerp(healthTexWidth, playerHealth / 100.0f, .1f);
        if (hurt){
            HurtTexAlphaAdjust();
        }
        // Requires a GunHanddle with a current gun on the same object, every frame.
        ammo = GetComponent<GunHanddle>().CurrentGun.ammo;
    }

    void HealthAdjust(int damage)
    {
        playerHealth -= damage;
        // Health never goes below 0, which is the exact value the level script checks for death.
        if (playerHealth < 0)
        {
            playerHealth = 0;
        }
    }

    public void GotHit(Collider bullet)
    {
        // Only the Terrorist_Bullet tag deals damage; any other collider still gets the sound and
        // flash.
        switch (bullet.tag)
        {
            case "Terrorist_Bullet":
                HealthAdjust(terroristBulletDamage);
                break;
            default:
                break;
        }
        if (bulletHitFX)
        {
            audio.PlayOneShot(bulletHitFX);
        }
        if (lowHealthFX && !audio.isPlaying)
        {
            audio.clip = lowHealthFX;
            audio.Play();
        }
        hurtTexAlpha = 1.5f;
        hurt = true;
    }

    public void GotHurt(bool hit)
    {
        if (hit)
        {
            HealthAdjust(zombieeHitDamage);
        }
        if (lowHealthFX && !audio.isPlaying)
        {
            audio.clip = lowHealthFX;
            audio.Play();
        }
        hurtTexAlpha = 1.5f;
        hurt = true;
        // Reaching zero health turns on the Animator on this object.
        if (playerHealth == 0)
        {
            GetComponent<Animator>().enabled = true;
        }
    }

    void HurtTexAlphaAdjust()
    {
        // Frame-rate-scaled fade: at 60 fps each frame removes about 2.5% of the remaining alpha,
        // and the overlay stops once alpha drops to 0.03.
        hurtTexAlpha = Mathf.Lerp(hurtTexAlpha, 0, Time.deltaTime * 1.5f);
        hurtTexColor = new Color(1, 1, 1, hurtTexAlpha);
        if (hurtTexAlpha <= .03f)
        {
            hurt = false;
        }
    }

    void OnGUI()
    {
        GUI.skin = gamePlaySkin;
        GUI.Label(new Rect(Screen.width * 0.513f, Screen.height * 0.052f, Screen.width * 0.1f, Screen.height * 0.1f), "" + playerHealth, gamePlaySkin.customStyles[5]);
        GUI.DrawTexture(new Rect(Screen.width * 0.3f - Screen.width * 0.005f, Screen.height * 0.015f - Screen.height * 0.005f, Screen.width * 0.5f, Screen.height * 0.075f), textureBG);
        GUI.DrawTexture(new Rect(Screen.width * 0.302f - Screen.width * 0.005f, Screen.height * 0.0275f - Screen.height * 0.015f, Screen.width * 0.04f, Screen.height * 0.07f), plus);
        // The bar texture switches to the critical one at 30 or below, and at 0 no bar is drawn.
        // Width is 15.8% of the screen times healthTexWidth, so 79 pixels on a 1000-pixel screen
        // at half health.
        if (playerHealth > 30)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.349f, Screen.height * 0.055f, Screen.width * 0.158f * healthTexWidth, Screen.height * 0.02f), healthTex);
        }
        else if (playerHealth <= 30 && playerHealth > 0)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.349f, Screen.height * 0.055f, Screen.width * 0.158f * healthTexWidth, Screen.height * 0.02f), criticalHealthTex);
        }
        if (gamePlaySkin)
        {
            GUI.Label(new Rect(Screen.width * 0.906f, Screen.height * 0.26f, Screen.width * 0.3f, Screen.height * 0.2f), "" + ammo, gamePlaySkin.label);
        }
        if (hurtTex && hurt)
        {
            // Tint the full-screen overlay with the fading alpha, then restore white so later GUI
            // draws are not faded.
            GUI.color = hurtTexColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), hurtTex);
            GUI.color = originalColor;
        }
    }
    /// <summary>
    /// Same flash and low-health sound as a hit, without any change to health.
    /// </summary>
    public void ZombieePlay()
    {
        if (lowHealthFX && !audio.isPlaying)
        {
            audio.clip = lowHealthFX;
            audio.Play();
        }
        hurtTexAlpha = 1.5f;
        hurt = true;
    }
}
