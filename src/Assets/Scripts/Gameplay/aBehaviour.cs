/*
 * Resolves trigger contacts between colliders that each carry this component with an ECollider
 * role. OnTriggerEnter compares this collider's role with the other collider's role to pick the
 * effects: knock-back, auto-turn or knock-out calls on parent behaviours, hit particles, HP damage
 * with crash UI tweens, sounds, and changes to FSpeedCurrent on SpeedInfo components. Start must
 * run before any contact, because the speed and HP rules read the player and opponent SpeedInfo
 * cached from GameManager there. Contacts with objects that have no aBehaviour change nothing.
 * Behaviours are looked up on each collider's parent transform, so every collider is expected to
 * sit one level under the object it belongs to.
 */
using UnityEngine;
using System.Collections;
using Common;

public class aBehaviour : MonoBehaviour
{
	#region public variables

	/// <summary>
	/// Role of this collider, set in the inspector. OnTriggerEnter reads it on both this component
	/// and the other collider's aBehaviour, so both sides of a contact need a role for any rule to
	/// match.
	/// </summary>
	public ECollider _ColliderName;

	#endregion

	#region private variables

	/// <summary>
	/// Filled once in Start from GameManager's player and opponent objects. They always refer to
	/// those two objects, whichever object this collider belongs to.
	/// </summary>
	SpeedInfo m_PlayerSpeedInfo;
	SpeedInfo m_OpponentSpeedInfo;

	SpeedController m_PlayerSpeedController;
	SpeedController m_OpponentSpeedController;

	/// <summary>
	/// Hit effects for side contacts on the player's main collider: 1 is shown for right-side
	/// colliders and 2 for left-side ones. Each is hidden again by its own coroutine one second
	/// later.
	/// </summary>
	public GameObject m_particleVacham1;
	public GameObject m_particleVacham2;

	/// <summary>
	/// Roll from 1 to 99, taken again on every contact; only the ring sound rules at the end of
	/// OnTriggerEnter read it.
	/// </summary>
	int _enemyRing;

	#endregion

	#region API functions


	void Start()
	{
		// Needs GameManager.Instance with M_Player and M_Opponent assigned before this runs.
		// GetComponent returns null when a component is absent, and the rules below would then
		// fail when they dereference these fields.
		m_PlayerSpeedInfo = GameManager.Instance.M_Player.GetComponent<SpeedInfo>();
		m_PlayerSpeedController = GameManager.Instance.M_Player.GetComponent<SpeedController>();
		m_OpponentSpeedInfo = GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>();
		m_OpponentSpeedController = GameManager.Instance.M_Opponent.GetComponent<SpeedController>();
	}

	void OnTriggerEnter(Collider other)
	{
		#region LIMIT-SIDE COLLIDERS

		// Every rule below is nested inside this check, so a contact with an object that has no
		// aBehaviour does nothing at all.
		if(other.GetComponent<aBehaviour>() != null)
		{
			// When this collider is a side limit, the player's or opponent's main collider, or a
			// green or red side collider, and the other collider is the player's or opponent's
			// main collider, the other's parent is knocked back if it has BehaviourKnockBackLand.
			if(_ColliderName == ECollider.LimitSideCollider ||
			   _ColliderName == ECollider.MainColliderPlayer ||
			   _ColliderName == ECollider.MainColliderOpponent ||
			   _ColliderName == ECollider.LeftColliderGreen ||
			   _ColliderName == ECollider.LeftColliderRed ||
			   _ColliderName == ECollider.RightColliderGreen ||
			   _ColliderName == ECollider.RightColliderRed)
			{
				switch(other.GetComponent<aBehaviour>()._ColliderName)
				{
				case ECollider.MainColliderPlayer:
				case ECollider.MainColliderOpponent:
					if(other.transform.parent.GetComponent<BehaviourKnockBackLand>() != null)
					{
						other.transform.parent.GetComponent<BehaviourKnockBackLand>().KnockBack();
					}
					break;
				}
			}

			#region SpeedUpCollider

			// A speed-up collider touching the front collider of the opponent or of a blue, green
			// or red enemy makes that object's parent turn through BehaviourAutoTurn, when it has
			// one.
			if(_ColliderName == ECollider.SpeedUpColliderPlayer ||
			   _ColliderName == ECollider.SpeedUpColliderBlue ||
			   _ColliderName == ECollider.SpeedUpColliderGreen ||
			   _ColliderName == ECollider.SpeedUpColliderRed)
			{
				switch(other.GetComponent<aBehaviour>()._ColliderName)
				{
				case ECollider.FrontColliderOpponent:
				case ECollider.FrontColliderBlue:
				case ECollider.FrontColliderGreen:
				case ECollider.FrontColliderRed:
					if(other.transform.parent.GetComponent<BehaviourAutoTurn>() != null)
					{
						other.transform.parent.GetComponent<BehaviourAutoTurn>().AutoTurn();
					}
					break;
				}
			}
		
			#endregion

		#endregion

		#region FRONT-COLLIDERS

		// Only the player's main collider shows side-hit particles: left colliders light
		// m_particleVacham2 and right colliders light m_particleVacham1.
		if(_ColliderName == ECollider.MainColliderPlayer)
		{
			switch(other.GetComponent<aBehaviour>()._ColliderName)
			{
			case ECollider.LeftColliderOpponent:
			case ECollider.LeftColliderBlue:
			case ECollider.LeftColliderGreen:
			case ECollider.LeftColliderRed:
				m_particleVacham2.SetActive(true);
				// Coroutines started by name must match the method name exactly. Each hit starts a
				// new coroutine, so one started earlier can hide the particle less than a second
				// after a repeat hit.
				StartCoroutine("HideVacham2");
				break;
			case ECollider.RightColliderOpponent:
			case ECollider.RightColliderBlue:
			case ECollider.RightColliderGreen:
			case ECollider.RightColliderRed:
				m_particleVacham1.SetActive(true);
				StartCoroutine("HideVacham1");
				break;
			}
		}

		#endregion

		#region KNOCK-OUT COLLIDER

		// The blue enemy's main collider knocks out what it touches through its own parent's
		// BehaviourKnockOut. It calls KnockOut2 for the opponent and KnockOut for the player,
		// passing the other's parent object in both cases.
		if(_ColliderName == ECollider.MainColliderBlue)
		{
			switch(other.GetComponent<aBehaviour>()._ColliderName)
			{
			case ECollider.MainColliderOpponent:
				if(this.gameObject.transform.parent.GetComponent<BehaviourKnockOut>() != null)
				{
					this.gameObject.transform.parent.GetComponent<BehaviourKnockOut>().KnockOut2(other.transform.parent.gameObject);
				}
				break;
			case ECollider.MainColliderPlayer:
				if(this.gameObject.transform.parent.GetComponent<BehaviourKnockOut>() != null)
				{
					this.gameObject.transform.parent.GetComponent<BehaviourKnockOut>().KnockOut(other.transform.parent.gameObject);
				}
				break;
			}
		}
		#endregion

		#region Enemy hit player

		// Damage pass for an unshielded player main collider hit by an enemy collider. Back
		// colliders take 1 HP (blue), 2 (green) or 20 (red), red side colliders take 2, and green
		// side colliders take none. Each damaging case also replays the crash sprite tween once
		// and plays the shield sprite's colour and size tweens.
		if (other.GetComponent<aBehaviour> ()._ColliderName == ECollider.MainColliderPlayer && !other.transform.parent.GetComponent<SpeedInfo> ().m_isShield) {
			switch (_ColliderName) {

				#region BLUE

			case ECollider.BackColliderBlue :
				other.transform.parent.GetComponent<SpeedInfo> ().HP -= 1;
				// These UI objects are found by full hierarchy path on every hit. GameObject.Find
				// returns null when the path no longer matches the scene, so renaming or moving
				// them breaks these lines.
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().LoopType = dfTweenLoopType.Once;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().Show ();
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenColor32> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenVector2> ().Play ();
				break;

				#endregion

				#region GREEN

			case ECollider.BackColliderGreen :
				other.transform.parent.GetComponent<SpeedInfo> ().HP -= 2;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().LoopType = dfTweenLoopType.Once;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().Show ();
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenColor32> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenVector2> ().Play ();
				break;

				#endregion

				#region RED

			case ECollider.BackColliderRed :
				other.transform.parent.GetComponent<SpeedInfo> ().HP -= 20;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().LoopType = dfTweenLoopType.Once;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().Show ();
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenColor32> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenVector2> ().Play ();
				break;

				#endregion

			// Green side colliders cost no HP here, but the speed pass below still slows the
			// player for them.
			case ECollider.LeftColliderGreen:
				break;
			case ECollider.LeftColliderRed:

				other.transform.parent.GetComponent<SpeedInfo> ().HP -= 2;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().LoopType = dfTweenLoopType.Once;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().Show ();
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenColor32> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenVector2> ().Play ();
				break;
			case ECollider.RightColliderGreen:
				break;
			case ECollider.RightColliderRed:
				other.transform.parent.GetComponent<SpeedInfo> ().HP -= 2;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().LoopType = dfTweenLoopType.Once;
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().Show ();
				GameObject.Find ("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite> ().GetComponent<dfTweenFloat> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenColor32> ().Play ();
				GameObject.Find ("AutoRacing_Game/UI Root/PanelMain/SpriteShield").GetComponent<dfSprite> ().GetComponent<dfTweenVector2> ().Play ();
				break;
			}
		}

		// Same condition as the damage pass and run after it. When the hit object's SpeedInfo is
		// the one cached in m_PlayerSpeedInfo, the HP tests here already see the reduced HP and
		// pick CarCrash at zero or below. The else-if chain hangs on this test, so a shielded
		// player main collider matches none of the later branches.
		if (other.GetComponent<aBehaviour> ()._ColliderName == ECollider.MainColliderPlayer && !other.transform.parent.GetComponent<SpeedInfo> ().m_isShield) {
			switch (_ColliderName) {

				#region BLUE

			case ECollider.BackColliderBlue :
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit2",GameManager.Instance.M_Player.transform);
				}
				// The enemy's new speed comes from the player's speed before that speed is cut. A
				// player at 100 leaves the blue enemy at 150 and the player at 60.
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 1.5f;
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 60 / 100;
				break;

				#endregion

				#region GREEN

			case ECollider.BackColliderGreen :
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit1",GameManager.Instance.M_Player.transform);
				}
				// Sets the front crash flag on the enemy's m_modelHight Animator and clears the
				// side crash flags, so only one of the three flags is set.
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashFront", true);
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashLeft", false);
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashRight", false);
				// With the player at 100, the green enemy goes to 120 and the player drops to 50.
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 1.2f;
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 50 / 100;
				break;

				#endregion

				#region RED

			case ECollider.BackColliderRed :
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit3",GameManager.Instance.M_Player.transform);
				}
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashFront", true);
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashLeft", false);
				transform.parent.GetComponent<CEnemy> ().m_modelHight.GetComponent<Animator> ().SetBool ("CrashRight", false);
				// With the player at 100, the red enemy goes to 80 and the player drops to 60.
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.8f;
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 60 / 100;
				break;

				#endregion

			case ECollider.BackColliderPlayer:
				break;
			case ECollider.BackColliderOpponent:
				AudioController.Play("CarHit1",GameManager.Instance.M_Player.transform);
				// Speed passes forward only when the player is faster. Player 100 and opponent 80
				// give opponent 100 and player 95; otherwise only the sound plays.
				if (m_PlayerSpeedInfo.FSpeedCurrent > m_OpponentSpeedInfo.FSpeedCurrent) {
					m_OpponentSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent;
					m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 95 / 100;
				}
				break;
			case ECollider.LeftColliderBlue :
			case ECollider.RightColliderBlue :
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit2",GameManager.Instance.M_Player.transform);
				}
				// Blue side hits cost the player 5% of its speed and nothing else.
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 95 / 100;
				break;
			case ECollider.LeftColliderGreen:
			case ECollider.RightColliderGreen:
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit2",GameManager.Instance.M_Player.transform);
				}
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 80 / 100;
				// The enemy's SpeedController gets a target of a fifth of the enemy's own current
				// speed and is put in the Upto state. An enemy at 50 gets a target of 10, while a
				// player at 100 drops to 80 (70 for red).
				transform.parent.GetComponent<SpeedController> ()._fSpeedTarget = transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent * 20 / 100;
				transform.parent.GetComponent<SpeedController> ().M_eState = EStateSpeed.Upto;
				break;
			case ECollider.LeftColliderRed:
			case ECollider.RightColliderRed:
				if (m_PlayerSpeedInfo.HP <= 0) {
					AudioController.Play("CarCrash",GameManager.Instance.M_Player.transform);
				} else {
					AudioController.Play("CarHit1",GameManager.Instance.M_Player.transform);
				}
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 70 / 100;
				transform.parent.GetComponent<SpeedController> ()._fSpeedTarget = transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent * 20 / 100;
				transform.parent.GetComponent<SpeedController> ().M_eState = EStateSpeed.Upto;
				break;
			case ECollider.LeftColliderPlayer:
			case ECollider.RightColliderPlayer:
				break;
			case ECollider.LeftColliderOpponent:
			case ECollider.RightColliderOpponent:
				AudioController.Play("CarHit1",GameManager.Instance.M_Player.transform);
				// Side contact between the player and the opponent slows both by 5%.
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 95 / 100;
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 95 / 100;
				break;
			case ECollider.LimitSideCollider:
				AudioController.Play("CarHit2",GameManager.Instance.M_Player.transform);
				break;
			}
		#endregion

		#region Enemy hit opponent

		} else if (other.GetComponent<aBehaviour> ()._ColliderName == ECollider.MainColliderOpponent) {
			// Opponent version of the speed rules, with no HP, crash UI or sound except on the
			// player's back collider. Blue backs cut the opponent to 60%. Green and red backs
			// first give the enemy 120% or 80% of the opponent's speed, then cut the opponent to
			// 50% or 60%.
			switch (_ColliderName) {

				#region BLUE

			case ECollider.BackColliderBlue :
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 60 / 100;
				break;
				#endregion

				#region GREEN
			case ECollider.BackColliderGreen :
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 1.2f;
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 50 / 100;
				break;
				#endregion

				#region RED
			case ECollider.BackColliderRed :
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 0.8f;
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 60 / 100;
				break;
				#endregion

			case ECollider.BackColliderPlayer:
				AudioController.Play("CarHit1",GameManager.Instance.M_Player.transform);
				// Mirror of the player rule: the player is lifted to the opponent's speed only
				// when slower. Player 80 and opponent 100 give player 100 and opponent 95.
				if (m_PlayerSpeedInfo.FSpeedCurrent < m_OpponentSpeedInfo.FSpeedCurrent) {
					m_PlayerSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent;
					m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 95 / 100;
				}
				break;
			case ECollider.BackColliderOpponent:
				break;
			case ECollider.LeftColliderBlue :
			case ECollider.RightColliderBlue :
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 95 / 100;
				break;
			case ECollider.LeftColliderGreen:
			case ECollider.RightColliderGreen:
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 80 / 100;
				transform.parent.GetComponent<SpeedController> ()._fSpeedTarget = transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent * 20 / 100;
				transform.parent.GetComponent<SpeedController> ().M_eState = EStateSpeed.Upto;
				break;
			case ECollider.LeftColliderRed:
			case ECollider.RightColliderRed:
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 70 / 100;
				transform.parent.GetComponent<SpeedController> ()._fSpeedTarget = transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent * 20 / 100;
				transform.parent.GetComponent<SpeedController> ().M_eState = EStateSpeed.Upto;
				break;
			case ECollider.LeftColliderPlayer:
			case ECollider.RightColliderPlayer:
				m_OpponentSpeedInfo.FSpeedCurrent = m_OpponentSpeedInfo.FSpeedCurrent * 95 / 100;
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 95 / 100;
				break;
			case ECollider.LeftColliderOpponent:
			case ECollider.RightColliderOpponent:
				break;
			case ECollider.LimitSideCollider:
				break;
			}	
		} else if (other.GetComponent<aBehaviour> ()._ColliderName == ECollider.ShieldCollider) {
			switch (_ColliderName) {

				#region BLUE

			case ECollider.BackColliderBlue :
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 150 / 100;
				break;
				#endregion

				#region GREEN

			case ECollider.BackColliderGreen :
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 150 / 100;
				// With the player at 100, a green back gives the enemy 150 and the player 85; a
				// red back gives the enemy 100 and the player 80.
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.85f;
				break;

				#endregion

				#region RED

			case ECollider.BackColliderRed :
				transform.parent.GetComponent<SpeedInfo> ().FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 100 / 100;
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.8f;
				break;

				#endregion

			case ECollider.BackColliderPlayer:
				break;

			case ECollider.BackColliderOpponent:
				break;
			case ECollider.LeftColliderBlue :
				break;
			case ECollider.RightColliderBlue :
				break;
			case ECollider.LeftColliderGreen:
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.95f;
				break;
			case ECollider.RightColliderGreen:
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.95f;
				break;
			case ECollider.LeftColliderRed:
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.85f;
				break;
			case ECollider.RightColliderRed:
				m_PlayerSpeedInfo.FSpeedCurrent = m_PlayerSpeedInfo.FSpeedCurrent * 0.85f;
				break;
			case ECollider.LeftColliderPlayer:
			case ECollider.RightColliderPlayer:
				break;
			case ECollider.LeftColliderOpponent:
			case ECollider.RightColliderOpponent:
				break;
			case ECollider.LimitSideCollider:
				break;
			// The opponent's and enemies' main colliders touching the shield only play a sound.
			case ECollider.MainColliderOpponent:
			case ECollider.MainColliderBlue:
			case ECollider.MainColliderGreen:
			case ECollider.MainColliderRed:
				AudioController.Play("CarHit2",GameManager.Instance.M_Player.transform);
				break;
			}
		}
		#endregion

		#region process for back collider
		// When two enemy main colliders meet, each object receives its own callback. The strict z
		// comparison lets only the one with the smaller z act, so the swap runs once per contact,
		// and not at all when both z values are equal.
		if((other.GetComponent<aBehaviour>()._ColliderName == ECollider.MainColliderBlue ||
		   other.GetComponent<aBehaviour>()._ColliderName == ECollider.MainColliderGreen ||
		   other.GetComponent<aBehaviour>()._ColliderName == ECollider.MainColliderRed) && transform.position.z < other.transform.position.z)
		{
			switch (_ColliderName) {
			case ECollider.MainColliderBlue:
			case ECollider.MainColliderGreen:
			case ECollider.MainColliderRed:
				float temp = other.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent;
				// The other object takes this object's speed minus 30, and this object takes the
				// other's old speed, which temp keeps before it is overwritten. This object at 80
				// and the other at 60 end with the other at 50 and this object at 60.
				other.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent = this.gameObject.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent - 30;
				this.gameObject.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent = temp;
				break;
			}
		}
		#endregion

		#region Enemy ring sound
		// Random.Range with int arguments excludes the maximum, so the roll is 1 to 99. Twenty of
		// those values (2, 7, … 97) leave a remainder of 2 mod 5, about a 20% chance per contact.
		_enemyRing = Random.Range(1, 100);
		// Ring sounds need sound turned on, a visible player and the player's main collider on the
		// other side. The player object must carry BehaviourInvisible for this test.
		if(GameManager.Instance.M_soundIsON &&
		   !GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_isInvisible &&
		   other.GetComponent<aBehaviour>()._ColliderName == ECollider.MainColliderPlayer)
		{
			switch (_ColliderName) {
			case ECollider.SpeedUpColliderBlue:
				if (_enemyRing % 5 == 2) {
					AudioController.Play("BlueRing",GameManager.Instance.M_Player.transform);
				}
				break;
			case ECollider.SpeedUpColliderGreen:
				if (_enemyRing % 5 == 2) {
					AudioController.Play("GreenRing",GameManager.Instance.M_Player.transform);
				}
				break;
			case ECollider.SpeedUpColliderRed:
				if (_enemyRing % 5 == 2) {
					// A red enemy of type Red1 plays its own ring sound instead of the usual red
					// one.
					if (transform.parent.GetComponent<CEnemy>().m_type == EEnemy.Red1) {
						AudioController.Play("ContainerRing",GameManager.Instance.M_Player.transform);
					} else {
						AudioController.Play("RedRing",GameManager.Instance.M_Player.transform);
					}
				}
				break;
			}
		}
		#endregion
		}
	}

	/// <summary>
	/// Hides the right-side hit particle one second after OnTriggerEnter shows it.
	/// </summary>
	IEnumerator HideVacham1()
	{
		yield return new WaitForSeconds(1f);
		m_particleVacham1.SetActive(false);
	}

	/// <summary>
	/// Hides the left-side hit particle one second after OnTriggerEnter shows it.
	/// </summary>
	IEnumerator HideVacham2()
	{
		yield return new WaitForSeconds(1f);
		m_particleVacham2.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Values are explicit because Unity serializes enum fields as their integer value. Changing a
	/// number here silently changes the role already assigned on prefabs and scene objects.
	/// </summary>
	public enum ECollider
	{
		MainColliderPlayer = 0,
		MainColliderOpponent = 1,
		MainColliderBlue = 2,
		MainColliderGreen = 3,
		MainColliderRed = 4,
		BackColliderPlayer = 5,
		BackColliderOpponent = 6,
		BackColliderBlue = 7,
		BackColliderGreen = 8,
		BackColliderRed = 9,
		FrontColliderPlayer = 10,
		FrontColliderOpponent = 11,
		FrontColliderBlue = 12,
		FrontColliderGreen = 13,
		FrontColliderRed = 14,
		LeftColliderPlayer = 15,
		LeftColliderOpponent = 16,
		LeftColliderBlue = 17,
		LeftColliderGreen = 18,
		LeftColliderRed = 19,
		RightColliderPlayer = 20,
		RightColliderOpponent = 21,
		RightColliderBlue = 22,
		RightColliderGreen = 23,
		RightColliderRed = 24,
		SpeedUpColliderPlayer = 25,
		SpeedUpColliderOpponent = 26,
		SpeedUpColliderBlue = 27,
		SpeedUpColliderGreen = 28,
		SpeedUpColliderRed = 29,
		ShieldCollider = 30,
		/// <summary>
		/// SpeedUpLaneCollider and the coin, gold and item roles, like FrontColliderPlayer and
		/// SpeedUpColliderOpponent, are matched by no rule in OnTriggerEnter.
		/// </summary>
		SpeedUpLaneCollider = 31,
		LimitSideCollider = 32,
		CoinCollider = 33,
		GoldCollider = 34,
		ItemShieldCollider = 35,
		ItemInvisibleCollider = 36,
		ItemMagnetCollider = 37,
		ItemRandomCollider = 38,
	}
}
