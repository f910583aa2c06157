/*
 * Moves the player with rigidbody forces and reacts to what it touches. Jumps are gated by ground
 * contact and several countdown timers, and a press that comes too early is buffered briefly and
 * fired from OnCollisionStay. Collisions and trigger layers lead to trampolines, coins, bombs and
 * deadly objects, and deaths notify listeners through inherited delegates and GameEvent assets.
 * Update counts the timers down and samples velocities while keeping the previous sample for death
 * effects. Start must create the avatar before anything reads _abstractAvatar.
 */
using UnityEngine;
using System;

public class PlayableCharacter : AbstractPlayableCharacter
{
  public FloatParameter doubleJumpTorque;
	public FloatParameter doubleJumpForce;
	public FloatParameter doubleJumpMaxVerticalSpeed;
	public BoxCollider triggerCollider;
	public Animation parkourAnimation;
	public Transform parkourTransform;
	public Rigidbody rigidBodyComponent;
	public AbstractAvatar defaultAvatar;
	/// <summary>
	/// _durationOfSkin is how long the action avatar stays. _durationOfJump is the contact window
	/// that OnCollisionStay refreshes. _durationOfTap is the cooldown after a jump, during which
	/// contacts neither ground the character nor fire a buffered jump.
	/// </summary>
	private float _durationOfSkin = 0.3f;
	private float _durationOfJump = 0.32f;
	private float _durationOfTap = 0.17f;
	private int _collisionCount = 10;
	private AbstractAbilities _abstractAbilities;
	private AbstractAvatar _abstractAvatar;
	private float _timerOfJump;
	private float _timerOfTap;
	private float _timerOfSkin;
  /// <summary>
  /// Set to 1 by a backward half twist, so the next jump keeps the flipped pose and the one after
  /// plays the forward half twist.
  /// </summary>
  private int _backflipsLeft;
	private bool _isFlipped;
	private bool _isFront = true;
  /// <summary>
  /// A buffered jump, kept for _delayedJumpDuration seconds after an early press.
  /// </summary>
  private bool _delayedJump;
  private float _delayedJumpTimer;
  private float _delayedJumpDuration = 0.2f;
  /// <summary>
  /// Sampled every Update; the _old pair holds the sample from one frame earlier, which the
  /// trampoline and death code reads.
  /// </summary>
  private Vector3 _velocity;
  private Vector3 _angularVelocity;
  private Vector3 _oldVelocity;
  private Vector3 _oldAngularVelocity;
  private bool _isDeath;
  private bool _isTouchedGround = true;
  private float _angularDrag = 0.4f;
  /// <summary>
  /// Cleared by DetectGroundContact, so one double jump is allowed per landing.
  /// </summary>
  private bool isDoubleJumpConsumed = false;
  private bool isCharacterStarted = false;
  [HeaderAttribute ("Events")]
  public CylaLin.GameEvents.GameEvent eventOnPlayerDie;
  public CylaLin.GameEvents.GameEvent eventOnPlayerSlowdown;
  public CylaLin.GameEvents.GameEvent eventOnPlayerJump;

	public override AbstractAbilities GetAbilities()
	{
		return _abstractAvatar.GetComponent<AbstractAbilities>();
	}

  public override AbstractAvatar GetAvatar()
  {
    return _abstractAvatar;
  }

	public override void ParkourFullTwist()
	{
		ParkourFullTurn();
	}

  public override int GetCollisionCount()
	{
		return _collisionCount;
	}

	public override void MakeActionFace()
	{
		SetAvatarToAction();
	}

	/// <summary>
	/// An early press is buffered rather than dropped, so a press just before landing still jumps
	/// once contact resumes.
	/// </summary>
	public override void Jump()
	{
    if (IsJumpAllowed ())
		{
      CallJumpingProcedure();
		}
		else
		{
		  StartDelayedJump();
		}
	}

	private bool IsJumpAllowed()
	{
    // Requires an active character, ground contact, no pending buffered jump, an open contact
    // window and an expired tap cooldown; a vertical speed of 1.5 or more still rejects the jump.
    if (_isCharacterActive && _isTouchedGround && !_delayedJump && _timerOfJump > 0 && _timerOfTap <= 0)
		{
      if (rigidBodyComponent.velocity.y < 1.5f)
      {
        return true;
      }
		}
    return false;
	}

	private void StartDelayedJump()
	{
    _delayedJump = true;
    _delayedJumpTimer = _delayedJumpDuration;
	}

	/// <summary>
	/// The first call only sets isCharacterStarted and returns. Later calls buffer the press when
	/// the body rises faster than doubleJumpMaxVerticalSpeed or the double jump is already used.
	/// Otherwise vertical speed is zeroed, force and torque are applied, and the double jump stays
	/// used until landing.
	/// </summary>
	private void DoubleJump()
	{
    if (!isCharacterStarted) {
      isCharacterStarted = true;
      return;
    } else {
      if (!IsCharacterActive) {
          return; 
      }
      if (rigidBodyComponent.velocity.y > doubleJumpMaxVerticalSpeed.value) {
        StartDelayedJump();
        return;
      }
      if (!isDoubleJumpConsumed) {
        var torque = doubleJumpTorque.value;
        // rotation.z is the quaternion component, not an angle. Above 0.8, the torque drops to 5%
        // while spinning faster than -1.5 about z and to 30% otherwise, so a torque of 100 with
        // angular z of -2 becomes 5.
        float absZ = Mathf.Abs(rigidBodyComponent.transform.rotation.z);
        float angvelZ = rigidBodyComponent.angularVelocity.z;
        if (absZ > 0.8f) {
          if (angvelZ < -1.5f) {
            torque = torque * 0.05f;
          }else {
            torque = torque * 0.3f;
          }

        }
        Debug.Log(rigidBodyComponent.angularVelocity.z);
        var currVel = rigidBodyComponent.velocity.x;
        rigidBodyComponent.velocity = new Vector3(currVel, 0, 0);
        rigidBodyComponent.AddForce(Vector3.up * doubleJumpForce.value);
        rigidBodyComponent.AddTorque(new Vector3 (0, 0, torque));
        isDoubleJumpConsumed = true;
        NotifyAboutJump();
        SetAvatarToAction();
      } else {
        StartDelayedJump();
      }
    }
	}

  private void StopDelayedJump()
	{
    _delayedJump = false;
	}

	/// <summary>
	/// Clearing the buffer first stops OnCollisionStay from firing the same jump again.
	/// ResetJumpingTimers runs before the forces, so contacts in the next 0.17 s do not count as
	/// landing.
	/// </summary>
	private void CallJumpingProcedure()
	{
		StopDelayedJump();
    NotifyAboutJump();
		TurnFaceForward();
		ResetJumpingTimers();
		JumpRigidbody();
		SetAvatarToAction();
		CallSpecialJumpAbilities();
    CallJumpingEvent ();
	}

	private void NotifyAboutJump()
	{
		if (!_isDeath)
		{
			if (onJump != null)
      {
				onJump();
      }
		}
	}

	private void AddSuperTorque()
	{
		// Raises the angular speed cap to 100 so that the -300 torque is not clipped by the 7 or
		// 10 caps set elsewhere.
		rigidBodyComponent.maxAngularVelocity = 100;
		rigidBodyComponent.AddTorque(0, 0, -300);
	}

	/// <summary>
	/// After ParkourFlipBackward sets _backflipsLeft to 1, the first jump only lowers it to 0 and
	/// the second plays the forward half twist.
	/// </summary>
	private void TurnFaceForward()
	{
		if (_isFlipped)
		{
      if (_backflipsLeft < 1)
			{
				ParkourFlipForward();
			}
			else
			{
        _backflipsLeft--;
			}
		}
	}

	private void ResetJumpingTimers()
	{
		_isTouchedGround = false;
		_timerOfTap = _durationOfTap;
		_timerOfJump = 0;
	}

	private void JumpRigidbody()
	{
		if (isPlayerStuck ())
		{
			rigidBodyComponent.AddForce(new Vector3(0, 1000 / _timeScale, 0));
			rigidBodyComponent.AddTorque(new Vector3(0, 0, 50 / _timeScale));
		}
		else
		{
			// Both impulses are divided by _timeScale; with _timeScale at 0.5, the normal jump
			// applies 4000 force and -400 torque.
			var torque = -200f;
			var force = 2000f;
			var velocity = rigidBodyComponent.velocity;
			var zAngle = transform.eulerAngles.z;
			// With x velocity below 1 and a tilt between 0 and 80 degrees, the spin is cancelled
			// and a weaker jump without torque is used.
			if (velocity.x < 1f && zAngle > 0 && zAngle < 80)
			{
				rigidBodyComponent.angularVelocity = Vector3.zero;
				torque = 0;
				force = 1500;
			}
			rigidBodyComponent.AddTorque(new Vector3(0, 0, torque / _timeScale));
			rigidBodyComponent.AddForce(new Vector3(0, force / _timeScale, 0));
		}
	}

	private bool isPlayerStuck()
	{
    var horVelocity = Mathf.Abs (_velocity.x);
    var rotVelocity = Math.Abs (_angularVelocity.z);
		if (horVelocity < 0.05f && rotVelocity < 0.05f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The action avatar stays for 0.3 s, and UpdateTimerOfSkin restores the default when the timer
	/// runs out.
	/// </summary>
	private void SetAvatarToAction()
	{
		_abstractAvatar.SetActionAvatar();
		_timerOfSkin = _durationOfSkin;
	}

	private void CallSpecialJumpAbilities()
	{
	}

  private void CallJumpingEvent()
  {
    eventOnPlayerJump.OnEvent ();
  }

	private void ParkourFlipForward()
	{
		parkourAnimation.Play("half_twist2");
		_isFlipped = false;
    _backflipsLeft = 0;
	}

	public override void SlowdownRotation()
	{
		if (!rigidBodyComponent.isKinematic)
		{
			NotifyAboutSlowdown();
			SlowdownPhysicsAngularVelocity();
			MakeSlowdownParkourTwist();
			ShowSlowdownCircle();
			SetAvatarToAction();
      CallSlowdownEvent();
		}
	}

	private void NotifyAboutSlowdown()
	{
		if (onSlowdown != null)
    {
			onSlowdown();
    }
	}

	private void SlowdownPhysicsAngularVelocity()
	{
		// Halves the spin on each call, for example from 6 down to 3 about z.
		rigidBodyComponent.angularVelocity = rigidBodyComponent.angularVelocity * 0.5f;
	}

	private void ShowSlowdownCircle()
	{
    if (CharacterSlowdownAnimation.instance != null) {
      CharacterSlowdownAnimation.instance.gameObject.SetActive(true);  
    }
		
	}

  private void CallSlowdownEvent()
  {
    eventOnPlayerSlowdown.OnEvent ();
  }

	private void MakeSlowdownParkourTwist()
	{
		if (!parkourAnimation.isPlaying)
		{
			if (!_isFlipped)
			{
				ParkourFlipBackward();
			}
			else
			{
				ParkourFlipForward();
			}
		}
	}

	private void ParkourFlipBackward()
	{
		parkourAnimation.Play("half_twist");
		_isFlipped = true;
    _backflipsLeft = 1;
	}

  public override void MakeImmortal()
  {
    
    // Turns off only the trigger collider, so trigger-layer hazards stop reaching OnTriggerEnter
    // through it.
    triggerCollider.enabled = false;
  }

	/// <summary>
	/// Order matters: the avatar must exist before it is linked to parkourTransform and before its
	/// abilities are read.
	/// </summary>
	private void Start()
	{
		HideGizmo();
		InstantiateAvatar();
		LinkAvatarToCharacter();
		GetAvatarSpecialAbilities();
		TweakPhysicsParameters();
	}

	private void HideGizmo()
	{
		GetComponent<Renderer>().enabled = false;
	}

  private void InstantiateAvatar()
  {
    if (AvatarMessage.instance != null)
    {
      _abstractAvatar = Instantiate (AvatarMessage.instance.avatarPrefab, transform.position, transform.rotation) as AbstractAvatar;
    }
    else
    {
      _abstractAvatar = Instantiate (defaultAvatar, transform.position, transform.rotation) as AbstractAvatar;
    }
  }

	private void LinkAvatarToCharacter()
	{
		_abstractAvatar.LinkToTransform(parkourTransform);
	}

	private void GetAvatarSpecialAbilities()
	{
		_abstractAbilities = _abstractAvatar.GetComponent<AbstractAbilities>();
		if (_abstractAbilities == null)
		{
			Debug.Log ("Special abilities not found");
		}
	}

	private void TweakPhysicsParameters()
	{
		rigidBodyComponent.angularDrag = _angularDrag;
	}
	
	private void Update()
	{
		UpdateTimers();
    UpdateLateVelocity();
	}

  private void UpdateTimers()
  {
    UpdateTimerOfSkin();
    UpdateTimerOfTap();
    UpdateTimerOfJump();
    UpdateDelayedJumpTimer();
  }
 
  private void UpdateTimerOfJump()
  {
    //If the character is NOT active, stop the timer. Done, in order to
    //prevent body level breaking through the floor.
    if (_isCharacterActive && _timerOfJump > 0)
    {
      // While the window is open, each frame also adds z torque of -850 × deltaTime, about -14 at
      // 60 fps.
      _timerOfJump -= Time.deltaTime;
      AddConstantPhysicsRotation();
    }
  }

  private void UpdateTimerOfTap()
  {
    if (_timerOfTap > 0)
    {
      _timerOfTap -= Time.deltaTime;
    }
  }

  private void UpdateDelayedJumpTimer()
  {
    if (_delayedJumpTimer > 0)
    {
      _delayedJumpTimer -= Time.deltaTime;
      if (_delayedJumpTimer <= 0)
      {
        StopDelayedJump();
      }
    }
  }

  private void UpdateLateVelocity()
  {
    _oldVelocity = _velocity;
    _oldAngularVelocity = _angularVelocity;
    _velocity = rigidBodyComponent.velocity;
    _angularVelocity = rigidBodyComponent.angularVelocity;
  }
  
  private void Death()
	{
		_isDeath = true;
		BreakCharacterIntoPeaces();
		// Impact strength is the magnitude returned by VAlgorithms.GetPointCentrifugalVelocity for
		// the previous frame's velocity doubled, its angular velocity times 1.5, and the point one
		// unit along local up.
		var strong = VAlgorithms.GetPointCentrifugalVelocity(transform.position, _oldVelocity * 2f, _oldAngularVelocity * 1.5f, transform.TransformPoint(Vector3.up), 0.12f).magnitude;
		NotifyAboutImpactPower(strong);
		NotifyAboutDeath();
    NotifyAboutDramaticDeath(strong);
    LinkCameraToHead ();
	}
		
	private void DeathOnTranpoline(GameObject _trampolineObject)
	{
    _isDeath = true;
		var trampoline = _trampolineObject.GetComponent<Trampoline>();
		trampoline.Animate();
    AudioController.instance.PlayTrampoline();
		Death();
	}

	private void BreakCharacterIntoPeaces()
	{
    Debug.LogError("@@@@ unity:PlayableCharacter:BreakCharacterIntoPeaces");
	}

	private void NotifyAboutImpactPower(float _strong)
	{
		// An absolute value above 25 counts as hard; exactly 25 is still weak.
		if (Mathf.Abs(_strong) > 25)
		{
			NotifyAboutHardImpact();
		}
		else
		{
			NotifyAboutWeakImpact();
		}
	}

	private void NotifyAboutDeath()
	{
    if (IsCharacterActive)
    {
  		if (onDeath != null)
  		{
  			onDeath ();
  		}
      eventOnPlayerDie.OnEvent ();
    }
	}

  private void NotifyAboutDramaticDeath(float _strong)
  {
    // The death is dramatic when the previous angular speed exceeded 6 or the previous speed
    // exceeded 8. Only then does onDramaticDeath fire, with the slow-motion sound when time warp
    // is available.
    if (_oldAngularVelocity.magnitude > 6f || _oldVelocity.magnitude > 8f)
    {
      if (Procedures.instance.IsTimeWarpAvailable ()) {
        AudioController.instance.PlaySlomoDeath(_strong);
      } else {
        AudioController.instance.PlayStandartDeath(_strong);
      }
      if (onDramaticDeath != null)
      {
        onDramaticDeath();
      }
    }
    else
    {
      AudioController.instance.PlayStandartDeath(_strong);
    }
  }

	private void HideCharacterAvatar()
	{
		_abstractAvatar.HideAvatar();
	}

	private void UnhideAndThrowBodyParts()
	{
    _abstractAvatar.UnhideAndThrowBodyParts(transform.position, _oldVelocity * 2f, _oldAngularVelocity * 1.5f);
	}

	private void NotifyAboutHardImpact()
	{
		if (onHardDeathImpact != null)
		{
			onHardDeathImpact();
		}
	}

	private void NotifyAboutWeakImpact()
	{
		if (onWeakDeathImpact != null)
		{
			onWeakDeathImpact();
		}
	}

  private void LinkCameraToHead()
  {
		// Retargets the camera follower to the avatar's head; nothing happens if no object named
		// CameraTransform exists.
		GameObject obj = GameObject.Find("CameraTransform");
		if (obj != null)
		{
			var follow = obj.GetComponent<FollowToObject>();
      follow.targetObj = _abstractAvatar.GetHeadTransform();
    }
  }

	private void FreezeHead()
	{
    var head = _abstractAvatar.GetHeadTransform().gameObject.GetComponent<Rigidbody>();
		head.useGravity = false;
		head.drag = 1f;
		head.angularDrag = 0.5f;
	}

	public override void Explode(Vector3 _bombPosition)
	{
		_isDeath = true;
    ExplodeCharacterIntoPeaces(_bombPosition);
    EmitBombBloodParticles(transform.position);
		NotifyAboutDeath();
    LinkCameraToHead();
	}

  private void EmitBombBloodParticles(Vector3 _position)
  {
    Particles.instance.EmitBombBloodParticles(_position);
  }

	private void ExplodeCharacterIntoPeaces(Vector3 _position)
	{
    Debug.LogError("@@@@ unity:PlayableCharacter:ExplodeCharacterIntoPeaces");
		HideCharacterAvatar();
		UnhideAndExplodeBodyParts(_position);
	}
    
  private void UnhideAndExplodeBodyParts(Vector3 _position)
  {
    _abstractAvatar.UnhideAndExplodeBodyParts(_position, 1f, 1f);
  }

	private void AddConstantPhysicsRotation()
	{
    rigidBodyComponent.AddTorque(new Vector3(0, 0, -850 * Time.deltaTime));
	}

	private void UpdateTimerOfSkin()
	{
		if (_timerOfSkin > 0)
		{
			_timerOfSkin -= Time.deltaTime;
			if (_timerOfSkin <= 0)
			{
				SetAvatarToDefault();
			}
		}
	}

	private void SetAvatarToDefault()
	{
		_abstractAvatar.SetDefaultAvatar();
	}

  private void ParkourFullTurnOpposite()
  {
    parkourAnimation.Play("twist opposite");
    _isFlipped = false;
  }

	/// <summary>
	/// UseTrampoline runs before DetectGroundContact, so a bounce sets the tap cooldown and the
	/// same collision does not count as landing. The cap of 7 set first is raised to 10 by a
	/// trampoline.
	/// </summary>
	private void OnCollisionEnter(Collision coll)
	{
    if (_isCharacterActive)
    {
      IncreaseCollisionCount();
			EnableAngularVelocityLimit();
			NotifyAboutCollision();
      UseTrampoline(coll);
      ReactToKillingObjects(coll);
      DetectGroundContact();
    }
	}

  private void ProcessContactNormal(Collision coll)
  {
    var normal = coll.contacts[0].normal;
    // Only a contact normal that is more horizontal than vertical and points toward negative x
    // pushes back; a normal of (-1,0,0) adds force (-500,4000,0) and z torque 100.
    if (Mathf.Abs(normal.x) > Mathf.Abs(normal.y)
      && normal.x < 0)
    {
      rigidBodyComponent.AddForce(new Vector3(normal.x * 500f, 4000f, 0));
      rigidBodyComponent.AddTorque(0, 0, 100);
    }

    Debug.Log(normal);
  }

  private void DetectGroundContact()
  {
    //It is necessary to wait some time after a jump before to highlight a floor contact. Otherwise fake contacts would occur because of collider cap effect.
    if (_timerOfTap <= 0)
    {
      // Landing also restores angular drag to 0.4 and re-arms the double jump.
      rigidBodyComponent.angularDrag = _angularDrag;
      _isTouchedGround = true;
      isDoubleJumpConsumed = false;
    }
  }

	private void IncreaseCollisionCount()
	{
		_collisionCount += 1;
	}

	private void UseTrampoline(Collision coll)
	{
		// Layer 18 is handled as a trampoline, and the collider's object must carry a Trampoline
		// component.
		var isTrampoline = coll.gameObject.layer == 18;
		if (isTrampoline)
		{
			var trampoline = coll.collider.gameObject.GetComponent<Trampoline>();
			trampoline.Animate();
			PlayTrampolineSound();
			StopDelayedJump();
			ResetJumpingTimers();
			AddTrampolineImpulseToRigidbody(trampoline);
			SetAvatarToAction();
			NotifyAboutTrampolineJump();
			TurnFaceForward();
			CallSpecialJumpAbilities();
		}
	}

	private void PlayTrampolineSound()
	{
		AudioController.instance.PlayTrampoline();
	}

	private void ReactToKillingObjects(Collision coll)
	{
		// Layer 17 always kills. A Saw component also adds blood at the first contact point and
		// sends the saw notification before Death.
		var isKilling = coll.collider.gameObject.layer == 17;
		if (isKilling)
		{
      if (coll.collider.gameObject.GetComponent<Saw>() != null)
      {
        EmitSawBloodParticles(coll.contacts[0].point);
        NotifyAboutDeathBySaw();
      }
			Death();
		}
	}

	private void AddTrampolineImpulseToRigidbody(Trampoline _trampoline)
	{
		// Keeps the previous frame's x speed but zeroes vertical speed and spin, so each bounce
		// gets the same trampoline force and torque whatever the fall speed.
		var velocity = rigidBodyComponent.velocity;
		velocity.x = _oldVelocity.x;
		velocity.y = 0;
		rigidBodyComponent.velocity = velocity;
		rigidBodyComponent.angularVelocity = Vector3.zero;
		rigidBodyComponent.AddTorque(new Vector3(0, 0, _trampoline.angularAcceleration));
		rigidBodyComponent.AddForce(new Vector3(0, _trampoline.verticalAcceleration, 0));
		DisableAngularVelocityLimit();
	}

	private void DisableAngularVelocityLimit()
	{
		// A cap of 10 after a trampoline bounce, compared with the 7 set on every collision.
		rigidBodyComponent.maxAngularVelocity = 10;
	}

	private void EnableAngularVelocityLimit()
	{
		rigidBodyComponent.maxAngularVelocity = 7;
	}

	private void NotifyAboutTrampolineJump()
	{
		if (onTrampolineJump != null)
		{
			onTrampolineJump();
		}
	}

  private void NotifyAboutDeathBySaw()
  {
    if (onCharacterKilledBySaw != null)
    {
      onCharacterKilledBySaw();
    }
  }

  private void EmitSawBloodParticles(Vector3 _position)
  {
    Particles.instance.EmitSawBloodParticles(_position);
  }

	private void OnCollisionStay(Collision coll)
	{
      // Every contact frame reopens the 0.32 s jump window and fires a buffered jump once the tap
      // cooldown has run out.
      _timerOfJump = _durationOfJump;
		if (_delayedJump && _timerOfTap <= 0)
		{
			CallJumpingProcedure();
		}
	}

	private void OnTriggerEnter(Collider coll)
	{
    if (_isCharacterActive)
    {
      NotifyAboutTriggering();    
      // Layers 14, 15, 18, 24 and 0 each have a handler, and 21 does nothing; any other layer only
      // produces the trigger notification.
      switch (coll.gameObject.layer)
      {
        case 14:
          CollectCoin(coll.gameObject);
          break;
        case 15:
          coll.gameObject.GetComponent<PhysicsBomb>().Blast(transform.position, false);
          
          break;
        case 18:
          // Entering a layer 18 trigger kills the character, unlike a layer 18 collision, which
          // bounces it.
          DeathOnTranpoline(coll.gameObject);
          break;
        case 21:
          break;
        case 24:
          coll.gameObject.GetComponent<EverydayCollecting.EverydayCollectableItem>().InteractWithCharacter();
          break;
        case 0:
          Death();
          break;
      }
      
    }
	}

	private void CollectCoin(GameObject collided_coin)
  {
		var collectableCoin = collided_coin.GetComponent<CollectableCoin>();
		InteractCollectedCoin(collectableCoin);
    
		// A coin with TimeWarpDisabled set is still collected but triggers no parkour animation.
		if (!IsCoinTimeWarpDisabled(collectableCoin))
		{
			MakeCollectingParkour();
		}
		
	}

	private bool IsCoinTimeWarpDisabled(CollectableCoin coin)
	{
		return coin.TimeWarpDisabled;
	}

	private void MakeCollectingParkour()
	{
		// When rising or level, this plays a full twist if time warp is available and sends the
		// altitude notification in any case. When falling, it plays a backward half twist unless
		// the character is already flipped.
		if (!IsParkourAnimating())
		{
			if (IsCharacterGettingAltitude())
			{
        if (Procedures.instance.IsTimeWarpAvailable()) {
          ParkourFullTurn();
        }
				
        NotifyAboutCoinCollectedWhenGettingAltitude();
			}
			else
			{
				if (!_isFlipped)
				{
					ParkourFlipBackward();
				}
			}
		}
	}

	private void InteractCollectedCoin(CollectableCoin collided_coin)
	{
    collided_coin.InteractWithCharacter();
	}

	private bool IsParkourAnimating()
	{
		if (parkourAnimation.isPlaying)
		{
			return true;
		}
		return false;
	}

	private bool IsCharacterGettingAltitude()
	{
		if (rigidBodyComponent.velocity.y >= 0)
		{
			return true;
		}
		return false;
	}

	private void ParkourFullTurn()
	{
		// When unflipped, this plays the full twist and stays unflipped; when flipped, it plays
		// the forward half twist instead, which also clears _isFlipped.
		if (!_isFlipped)
		{
			parkourAnimation.Play("twist");
			_isFlipped = false;
		}
		else
		{
			ParkourFlipForward();
		}
	}

	private void NotifyAboutCoinCollectedWhenGettingAltitude()
	{
		if (onCoinCollectedWhenGettingAltitude != null)
		{
			onCoinCollectedWhenGettingAltitude();
		}
	}
 
	private void NotifyAboutCollision()
	{
		if (onCharacterCollides != null)
		{
			onCharacterCollides();
		}
	}

	private void NotifyAboutTriggering()
	{
		if (onCharacterTriggers != null)
		{
			onCharacterTriggers();
		}
	}
}
