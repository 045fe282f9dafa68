/*
 * Runs the main test screen from shared static state: the stone touch scripts set the pressed
 * flags, LoveResult carries the score, and Update turns these into visuals, sound and the reveal.
 * When LoveResult changes, createEffect replaces the effect instance with one picked by the
 * score's nearest tenth. While both stones are held, the shadow darkens, a hum fades in and the
 * effect runs. After minPressDelay seconds of unbroken holding, the label shows the percentage and
 * both animations play.
 */
using System;
using UnityEngine;
[Serializable]
public class AppStatus : MonoBehaviour
{
	[NonSerialized]
	public static bool FirstUserInput = true;

	[NonSerialized]
	public static string URL = "http://www.app.example";

	[NonSerialized]
	public static string APP_ID = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string APP_IMAGE = "http://www.app.example/app.png";

	[NonSerialized]
	public static string THEY_MATCH = "they match at";

	[NonSerialized]
	public static string FB_DESCRIPTION = "Love Box vám během okamžiku spolehlivě otestuje vaše vzájemné sympatie. Stáhněte si aplikaci Love Case do svého mobilu.";

	[NonSerialized]
	public static string FIRST_NAME = "fn=";

	[NonSerialized]
	public static string SECOND_NAME = "sn=";

	[NonSerialized]
	public static string LOVE_RESULT = "lr=";

	/// <summary>
	/// Start sets this from the scene's firstUser/secondUser. The share methods fall back to the
	/// plain URL while either one is null.
	/// </summary>
	[NonSerialized]
	public static UserData FirstUserData;

	[NonSerialized]
	public static UserData SecondUserData;

	/// <summary>
	/// Seconds both stones must be held together before the result is revealed. Releasing either
	/// one resets the count.
	/// </summary>
	public float minPressDelay = 3f;

	[NonSerialized]
	public static bool skipIntro;

	public UserData firstUser;

	public UserData secondUser;

	public UISprite shadowEffect;

	public Animation BoxAnimation;

	public Animation loveResult;

	public tk2dTextMesh LoveResultLabel;

	public Transform firstTouch;

	public Transform secondTouch;

	public AudioSource ohmSound;

	[NonSerialized]
	public static bool showEffect;

	/// <summary>
	/// Score as a fraction, so 0.63 means 63%. Update watches it for any change and then calls
	/// createEffect.
	/// </summary>
	[NonSerialized]
	public static float LoveResult;

	public EffectController[] effect1;

	public EffectController[] effect2;

	public EffectController[] effect3;

	public EffectController[] effect4;

	public EffectController[] effect5;

	public EffectController[] effect6;

	public EffectController[] effect7;

	public EffectController[] effect8;

	public EffectController[] effect9;

	/// <summary>
	/// Starts at 0, so Update builds no effect while LoveResult stays 0. Without an effect, the
	/// hold timer below does not run.
	/// </summary>
	private float oldLoveResult;

	[NonSerialized]
	public static bool firstStonePressed;

	[NonSerialized]
	public static bool secondStonePressed;

	private float pressedElapsedTime;

	/// <summary>
	/// Once true, Update ignores the stones and only fades out the sound and shadow. Nothing here
	/// sets it back to false.
	/// </summary>
	private bool showResult;

	private float ohmSoundSpeed = 5f;

	private EffectController currentEffect;

	public static string getShareURL()
	{
		string result;
		if (AppStatus.FirstUserData == null || AppStatus.SecondUserData == null)
		{
			result = AppStatus.URL;
		}
		else
		{
			float percent = Mathf.Round(AppStatus.LoveResult * 100f);
			result = WWW.EscapeURL(AppStatus.URL + "/?" + AppStatus.FIRST_NAME + AppStatus.FirstUserData.userName + "&" + AppStatus.SECOND_NAME + AppStatus.SecondUserData.userName + "&" + AppStatus.LOVE_RESULT + percent.ToString());
		}
		return result;
	}

	public static string getShareMessage()
	{
		string result;
		// Without both users this returns the unescaped base URL, not a sentence.
		if (AppStatus.FirstUserData == null || AppStatus.SecondUserData == null)
		{
			result = AppStatus.URL;
		}
		else
		{
			float percent = Mathf.Round(AppStatus.LoveResult * 100f);
			result = WWW.EscapeURL(AppStatus.FirstUserData.userName + " " + Language.Get("MATCH_AND") + " " + AppStatus.SecondUserData.userName + " " + AppStatus.THEY_MATCH + " " + percent.ToString() + "%");
		}
		return result;
	}

	public void Start()
	{
		AppStatus.URL = Language.Get("LOVE_CASE_URL");
		AppStatus.APP_ID = Language.Get("APP_ID");
		AppStatus.APP_IMAGE = Language.Get("APP_IMAGE");
		AppStatus.THEY_MATCH = Language.Get("THEY_MATCH");
		AppStatus.FB_DESCRIPTION = Language.Get("FB_DESCRIPTION");
		// A missing scene reference leaves the static at whatever value it already held, because
		// statics outlive this component.
		if (this.firstUser != null)
		{
			AppStatus.FirstUserData = this.firstUser;
		}
		if (this.secondUser != null)
		{
			AppStatus.SecondUserData = this.secondUser;
		}
	}

	public void Update()
	{
		float deltaTime = Time.deltaTime;
		// iPhone runs neither helper, so there the stone flags come only from the touch scripts'
		// OnPress.
		if (Application.platform == RuntimePlatform.Android)
		{
			this.UpdateAndroid();
		}
		else if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			this.UpdateStandalone();
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (this.showResult)
		{
			if (this.currentEffect != null && this.currentEffect.enabled)
			{
				this.currentEffect.enabled = false;
			}
			if (this.ohmSound != null)
			{
				// Each easing line moves a value toward its target by the remaining gap times
				// deltaTime times a rate. At 50 fps with ohmSoundSpeed 5, the volume loses 10% of
				// what is left per frame.
				this.ohmSound.volume += (0f - this.ohmSound.volume) * deltaTime * this.ohmSoundSpeed;
			}
			if (this.shadowEffect != null)
			{
				this.shadowEffect.color += (new Color(0.5f, 0.5f, 0.5f, 0f) - this.shadowEffect.color) * deltaTime;
			}
		}
		else
		{
			if (this.oldLoveResult != AppStatus.LoveResult)
			{
				this.createEffect();
				this.oldLoveResult = AppStatus.LoveResult;
				Debug.Log(AppStatus.LoveResult);
			}
			if (this.shadowEffect != null)
			{
				if (AppStatus.firstStonePressed && AppStatus.secondStonePressed)
				{
					// The shadow alpha targets 0.6 with both stones held, 0.3 with one and 0 with
					// none. The hum fades in whenever at least one stone is held.
					this.shadowEffect.color += (new Color(0.5f, 0.5f, 0.5f, 0.6f) - this.shadowEffect.color) * deltaTime;
					if (this.ohmSound != null)
					{
						this.ohmSound.volume += (1f - this.ohmSound.volume) * deltaTime * this.ohmSoundSpeed;
						if (!this.ohmSound.isPlaying)
						{
							this.ohmSound.Play();
						}
					}
				}
				else
				{
					if (AppStatus.firstStonePressed || AppStatus.secondStonePressed)
					{
						this.shadowEffect.color += (new Color(0.5f, 0.5f, 0.5f, 0.3f) - this.shadowEffect.color) * deltaTime;
						if (this.ohmSound != null)
						{
							this.ohmSound.volume += (1f - this.ohmSound.volume) * deltaTime * this.ohmSoundSpeed;
							if (!this.ohmSound.isPlaying)
							{
								this.ohmSound.Play();
							}
						}
					}
					else
					{
						this.shadowEffect.color += (new Color(0.5f, 0.5f, 0.5f, 0f) - this.shadowEffect.color) * deltaTime;
						if (this.ohmSound != null && this.ohmSound.isPlaying)
						{
							this.ohmSound.volume += (0f - this.ohmSound.volume) * deltaTime * this.ohmSoundSpeed;
							if (this.ohmSound.volume <= 0f)
							{
								this.ohmSound.Stop();
							}
						}
					}
				}
			}
			// The hold timer and the effect both depend on currentEffect, so no result can be
			// revealed until createEffect has produced an instance.
			if (this.currentEffect != null)
			{
				if (AppStatus.firstStonePressed && AppStatus.secondStonePressed)
				{
					this.pressedElapsedTime += deltaTime;
					if (this.pressedElapsedTime >= this.minPressDelay)
					{
						this.showResult = true;
						this.pressedElapsedTime = 0f;
						if (this.LoveResultLabel != null)
						{
							float percent = AppStatus.LoveResult * 100f;
							// This value is not rounded, unlike the share strings, so the label
							// can show decimals such as 63.4.
							this.LoveResultLabel.text = percent.ToString("G7") + "%";
							this.LoveResultLabel.Commit();
						}
						if (this.BoxAnimation != null)
						{
							this.BoxAnimation.Play("BoxClose");
							foreach (AnimationState animationState in this.BoxAnimation)
							{
								animationState.speed = 1f;
							}
						}
						if (this.loveResult != null)
						{
							this.loveResult.Play("ResultLove");
							foreach (AnimationState animationState in this.loveResult)
							{
								animationState.speed = 1f;
							}
						}
					}
					// Vibration and effect enabling run on every frame both stones are held,
					// including the reveal frame. On the next frame the showResult branch disables
					// the effect.
					Handheld.Vibrate();
					this.currentEffect.enabled = true;
				}
				else
				{
					this.currentEffect.enabled = false;
					this.pressedElapsedTime = 0f;
				}
			}
		}
	}

	protected void UpdateStandalone()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		// On these platforms both flags are overwritten every frame, so they follow showEffect
		// rather than the touch scripts.
		if (AppStatus.showEffect)
		{
			AppStatus.firstStonePressed = true;
			AppStatus.secondStonePressed = true;
		}
		else
		{
			AppStatus.firstStonePressed = false;
			AppStatus.secondStonePressed = false;
		}
	}

	protected void UpdateAndroid()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Destroys the previous instance, then picks a prefab array by LoveResult rounded to one
	/// decimal. Example: 0.46 becomes Round(4.6)/10 = 0.5, which selects effect5. Values that round
	/// to 0, to 1.0 or to anything outside 0.1–0.9 fall through to effect9. The prefab is
	/// instantiated at the origin, and the copy receives the score and both touch transforms.
	/// </summary>
	public void createEffect()
	{
		if (this.currentEffect != null)
		{
			UnityEngine.Object.Destroy(this.currentEffect.gameObject);
		}
		EffectController effect = null;
		float rounded = Mathf.Round(AppStatus.LoveResult * 10f) / 10f;
		if (rounded == 0.1f)
		{
			effect = this.getEffect(this.effect1);
		}
		else
		{
			if (rounded == 0.2f)
			{
				effect = this.getEffect(this.effect2);
			}
			else
			{
				if (rounded == 0.3f)
				{
					effect = this.getEffect(this.effect3);
				}
				else
				{
					if (rounded == 0.4f)
					{
						effect = this.getEffect(this.effect4);
					}
					else
					{
						if (rounded == 0.5f)
						{
							effect = this.getEffect(this.effect5);
						}
						else
						{
							if (rounded == 0.6f)
							{
								effect = this.getEffect(this.effect6);
							}
							else
							{
								if (rounded == 0.7f)
								{
									effect = this.getEffect(this.effect7);
								}
								else
								{
									if (rounded == 0.8f)
									{
										effect = this.getEffect(this.effect8);
									}
									else
									{
										if (rounded == 0.9f)
										{
											effect = this.getEffect(this.effect9);
										}
										else
										{
											effect = this.getEffect(this.effect9);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (effect != null)
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(effect.gameObject, Vector3.zero, Quaternion.identity);
			this.currentEffect = gameObject.GetComponent(typeof(EffectController)) as EffectController;
			if (this.currentEffect != null)
			{
				this.currentEffect.loveResult = AppStatus.LoveResult;
				this.currentEffect.firstTouch = this.firstTouch;
				this.currentEffect.secondTouch = this.secondTouch;
			}
		}
	}

	/// <summary>
	/// Returns null for a null or empty array, the only element for length 1, and otherwise a
	/// random element. The integer form of Random.Range excludes its upper bound, so every index
	/// can be picked.
	/// </summary>
	public EffectController getEffect(EffectController[] value)
	{
		if (value != null)
		{
			if (value.Length != 0)
			{
				if (value.Length == 1)
				{
					return value[0];
				}
				return value[UnityEngine.Random.Range(0, value.Length)];
			}
		}
		return null;
	}
}
