/*
 * Stages a contest scene with two contestants built at start (A and B) plus the main character
 * taken from the character manager. It dresses them, walks them along fixed waypoints, and plays
 * vote, lose, win and congratulation animations. Start creates A and B and fills the waypoint
 * arrays, so every path-based walk must run after it. m_Character_Win decides which contestant the
 * vote treats as the winner. m_Character_Selected drives the score, crown and congratulation
 * steps. Each walk waits for its computed tween time rather than for the tween itself, and raises
 * the rotate signal true then false around every timed turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ContestCharacterControl : TabTale.GameView
{
	//===============
	[Inject]
	public TabTale.Zenmenia.GameData m_GameData { get; set; }
	[Inject]
	public CCCharacterManager m_CharacterManager { get; set; }
	[Inject]
	public ContestRotateSingal m_RotateSingal { get; set; }

	//===============
	CCCharacterControl m_MainCharacter;
	CCCharacterControl m_Character_A;
	CCCharacterControl m_Character_B;
	/// <summary>
	/// Null until SetSelectedCharacter runs; ShowScoreWin, AddCrown and the congratulation loop
	/// dereference it without a check.
	/// </summary>
	CCCharacterControl m_Character_Selected;
	/// <summary>
	/// Chosen at random by ResetDress and overridable through the setter or SetWin_A/SetWin_B;
	/// OnVote reads only this to pick the winning side.
	/// </summary>
	CCCharacterControl m_Character_Win;
	public CCCharacterControl SelectedCharacter
	{
		get { return m_Character_Selected; }
	}
	public CCCharacterControl WinCharacter
	{
		get { return m_Character_Win; }
		set { m_Character_Win = value; }
	}
	/// <summary>
	/// Holds the handle of the endless congratulation loop so StopCongratulation can end it; only
	/// the latest ShowCongratulation call is kept here.
	/// </summary>
	Coroutine m_CoroutineFlower;

	[SerializeField]
	GameObject		m_CameraEffect;
	
	protected override void Start ()
	{
		base.Start ();

		// Characters are created before the paths are built; both must exist before MoveIn,
		// MoveResult or CatWalkMoveEnd run.
		this.InitCharacter();

		// The first point of each entry path equals the spawn point MoveIn places the contestant
		// at, and B's path is A's mirrored in x, so both walks take the same time. The repeated
		// middle point adds zero length in getPathLength.
		MoveInPath_A = new Vector3[4]{ new Vector3(2.81f,0,-2.45f),
									 new Vector3(1.23f,0,-1.23f),
									 new Vector3(1.23f,0,-1.23f),
								  	 new Vector3(0.56f,0,0)};	
		MoveInPath_B = new Vector3[4]{ new Vector3(-2.81f,0,-2.45f),
									 new Vector3(-1.23f,0,-1.23f),
									 new Vector3(-1.23f,0,-1.23f),
								  	 new Vector3(-0.56f,0,0)};	

		// The result paths differ from the entry paths only in the last point, ending at x = ±1
		// beside the main character at the origin, the same spots SetResultState snaps to.
		MoveResultPath_A = new Vector3[4]{ new Vector3(2.81f,0,-2.45f),
									 new Vector3(1.23f,0,-1.23f),
									 new Vector3(1.23f,0,-1.23f),
								  	 new Vector3(1f,0,0)};	
		MoveResultPath_B = new Vector3[4]{ new Vector3(-2.81f,0,-2.45f),
									 new Vector3(-1.23f,0,-1.23f),
									 new Vector3(-1.23f,0,-1.23f),
								  	 new Vector3(-1f,0,0)};	

		MoveResultPath_Main = new Vector3[4]{ new Vector3(2.81f,0,-2.45f),
									 new Vector3(1.23f,0,-1.23f),
									 new Vector3(1.23f,0,-1.23f),
								  	 new Vector3(0,0,0)};	

		MoveOutPath_Main = new Vector3[4]{ new Vector3(0f,0,0),
									 	  new Vector3(-0.7f,0,-1.43f),
									      new Vector3(-2.5f,0,-2.75f),
								          new Vector3(-3.8f,0,-2.8f)};
	}

	void InitCharacter()
	{
		m_Character_A = this.CreateCharacter();
		m_Character_B = this.CreateCharacter();
		m_MainCharacter = m_CharacterManager.MainCharacter;
	}

	CCCharacterControl CreateCharacter()
	{
		// Each contestant starts in the basic Leisure_A dress with a fresh ContestAnimationData
		// whose pose is off, and its shadow stays hidden until MoveIn places it.
		CCCharacterControl _Character = CCCharacterControl.CreateCharacter(GameCharacterID.Character_1, this.transform);
		_Character.Dress.AddBasic( DressSceneType.Leisure_A );
		ContestAnimationData _AniData = new ContestAnimationData();
		_Character.Animation.SetAnimationData(_AniData);
		_AniData.SetPoseEnable(false);
		_Character.Animation.SwitchAnimation();

		_Character.Shadow.gameObject.SetActive(false);

		return _Character;
	}

	public void ResetDress()
	{
		CCCharacterControl _Character_Win;
		CCCharacterControl _Character_Lose;
		// A coin flip picks which contestant wins. The winner gets a random dress of the current
		// scene's type.
		if( CCRandom.Bool )
		{
			_Character_Win 	= m_Character_A;
			_Character_Lose = m_Character_B;
		}
		else
		{
			_Character_Win 	= m_Character_B;
			_Character_Lose = m_Character_A;
		}
		m_Character_Win = _Character_Win;

		DressSceneType _win = ContestData.GetDressScene(ContestData.CurSceneTag);
		List<CCDressItemData> _winList = DressData.Instance.GetRandomDressData(_win);
		_Character_Win.Dress.AddDress( _winList.ToArray() );

		// In Free_Style both contestants draw from the same scene type, and the winner's list is
		// passed in. Any other scene dresses the loser from the scene returned by
		// GetOtherDressScene.
		if( ContestData.CurSceneTag == ContestSceneTag.Free_Style )
		{
			List<CCDressItemData> _loseList = DressData.Instance.GetRandomDressDataWithRemove(_win, _winList);
			_Character_Lose.Dress.AddDress( _loseList.ToArray() );
		}
		else
		{
			DressSceneType _lose = ContestData.GetOtherDressScene(ContestData.CurSceneTag);
			List<CCDressItemData> _loseList = DressData.Instance.GetRandomDressData( _lose );
			_Character_Lose.Dress.AddDress( _loseList.ToArray() );
		}
	}

	/// <summary>
	/// Walks straight to pos in three timed steps: face, move, end turn. Then SwitchAnimation hands
	/// control back to the character's animation data.
	/// </summary>
	IEnumerator Move(CCCharacterControl Character, Vector3 pos, float speed, bool InRotate = true, bool outRotate = true, float rotateTime = 0.3f)
	{
		// Walk is started only if not already playing, so a walk that is already running is not
		// restarted.
		if (Character.Animation.CurrAnimData != m_GameData.CA_Walk) {
			Character.Animation.PlayAnimation (m_GameData.CA_Walk);
		}

		Quaternion _Quaternion = Quaternion.LookRotation (pos - Character.transform.position);
		// With InRotate the turn is tweened over rotateTime and bracketed by the rotate signal.
		// Otherwise the facing is snapped at once.
		if (InRotate) {
			m_RotateSingal.Dispatch(true);
			CCAction.RotateTo (Character.gameObject, _Quaternion.eulerAngles, rotateTime, LeanTweenType.linear);
			yield return new WaitForSeconds (rotateTime);
			m_RotateSingal.Dispatch(false);
		} else {
			Character.transform.localEulerAngles = _Quaternion.eulerAngles;
		}

		float length = Vector3.Distance (pos, Character.transform.position);
		// Duration is distance over speed, so speed must be positive. For example, MoveOut from
		// (0.56,0,0) to (1.75,0,1.75) is about 2.12 units, or about 1.41 s at 1.5.
		float time = length / speed;
		CCAction.Move (Character.gameObject, pos, time, LeanTweenType.linear);
		yield return new WaitForSeconds (time);
		
		// The end turn brings the euler angles back to zero, tweened or snapped.
		if( outRotate )
		{
			m_RotateSingal.Dispatch(true);
			CCAction.RotateTo (Character.gameObject, Vector3.zero, rotateTime, LeanTweenType.linear);
			yield return new WaitForSeconds (rotateTime);	
			m_RotateSingal.Dispatch(false);
		}
		else
		{
			Character.transform.localEulerAngles = Vector3.zero;
		}

		Character.Animation.SwitchAnimation ();
	}

	/// <summary>
	/// Same steps as the point version, but LeanTween follows the whole array with setOrientToPath
	/// keeping the character facing along the route. The array needs at least two points.
	/// </summary>
	IEnumerator Move(CCCharacterControl Character, Vector3[] path, float speed, bool InRotate = true, bool outRotate = true, float rotateTime = 0.3f)
	{
		if (Character.Animation.CurrAnimData != m_GameData.CA_Walk) {
			Character.Animation.PlayAnimation (m_GameData.CA_Walk);
		}
		
		// Initial facing aims at path[1], because path[0] is the spawn point the character already
		// stands on.
		Quaternion _Quaternion = Quaternion.LookRotation (path[1] - Character.transform.position);
		if (InRotate) {
			m_RotateSingal.Dispatch(true);
			CCAction.RotateTo (Character.gameObject, _Quaternion.eulerAngles, rotateTime, LeanTweenType.linear);
			yield return new WaitForSeconds (rotateTime);
			m_RotateSingal.Dispatch(false);
		} else {
			Character.transform.localEulerAngles = _Quaternion.eulerAngles;
		}
		
		// Time comes from the summed straight segment lengths, not the curve itself; MoveInPath_A
		// gives about 3.40 units, so about 2.26 s at 1.5.
		float length = getPathLength( path );
		float time = length / speed;
		LeanTween.move(Character.gameObject, path, time).setOrientToPath( true );
		yield return new WaitForSeconds (time);
		
		if( outRotate )
		{
			m_RotateSingal.Dispatch(true);
			// Camera height is flattened to the character's so the final turn only yaws toward the
			// camera.
			Vector3 cameraPos = Camera.main.transform.position;
			cameraPos.y = Character.transform.position.y;
			Quaternion end_Quaternion = Quaternion.LookRotation ( cameraPos- Character.transform.position);
			CCAction.RotateTo (Character.gameObject, end_Quaternion.eulerAngles, rotateTime, LeanTweenType.linear);
			yield return new WaitForSeconds (rotateTime);	
			m_RotateSingal.Dispatch(false);
		}
		else
		{
			Character.transform.localEulerAngles = Vector3.zero;
		}
		
		Character.Animation.SwitchAnimation ();
	}
		
	public IEnumerator MoveIn()
	{
		// Both contestants go back to their spawn points and their shadows are refreshed before
		// walking, so the shadows start under them.
		m_Character_A.transform.position 		= new Vector3 ( 2.81f, 0, -2.45f);
		m_Character_B.transform.localPosition 	= new Vector3 (-2.81f, 0, -2.45f);
		m_Character_A.Shadow.gameObject.SetActive( true );
		m_Character_B.Shadow.gameObject.SetActive( true );
		m_Character_A.Shadow.UpdatePosition();
		m_Character_B.Shadow.UpdatePosition();


		// A's walk is not awaited. Waiting on B alone works because the mirrored paths take equal
		// time.
		StartCoroutine (Move (m_Character_A, MoveInPath_A, 1.5f, false, true, 0.1f));
		yield return StartCoroutine (Move (m_Character_B, MoveInPath_B, 1.5f, false, true, 0.1f));

		List< CCAnimationData > m_PoseData = new List<CCAnimationData>() {  TabTale.Zenmenia.GameData.Instance.CA_Basic_Pose_01,
																			TabTale.Zenmenia.GameData.Instance.CA_Basic_Pose_02,
																			TabTale.Zenmenia.GameData.Instance.CA_Basic_Pose_03,
																	  		TabTale.Zenmenia.GameData.Instance.CA_Basic_Pose_04 };
		// Removing the first pick before drawing the second means the two contestants never share
		// a pose.
		CCAnimationData _data_A = m_PoseData[ CCRandom.Range(0,4) ];
		m_PoseData.Remove( _data_A );
		CCAnimationData _data_B = m_PoseData[ CCRandom.Range(0,3) ];
		m_PoseData.Remove( _data_B );

		m_Character_A.Animation.PlayAnimation (_data_A);
		m_Character_B.Animation.PlayAnimation (_data_B);

		// The cast relies on SceneAnimData still being the ContestAnimationData set in
		// CreateCharacter or SetPoseEnable; any other type gives null here.
		ContestAnimationData _AnimationData_A = m_Character_A.Animation.SceneAnimData as ContestAnimationData;
		_AnimationData_A.SetPoseEnable( true );

		ContestAnimationData _AnimationData_B = m_Character_B.Animation.SceneAnimData as ContestAnimationData;
		_AnimationData_B.SetPoseEnable( true );
	}

	// 게임 종료시
	public IEnumerator MoveOut()
	{
		// Rotation in, no end turn: each contestant ends facing zero euler at its mirrored exit
		// point. Only B is awaited.
		StartCoroutine (Move (m_Character_A, new Vector3 ( 1.75f, 0, 1.75f), 1.5f, true, false, 0.3f));
		yield return StartCoroutine (Move (m_Character_B, new Vector3 (-1.75f, 0, 1.75f), 1.5f, true, false, 0.3f));
	}


	// ---------------
	public IEnumerator OnVote( GameButtonID buttonID )
	{
		// 정답이 어느쪽인지
		if( this.IsCharacterWin_A() )
		{						
			// The winner is taken from m_Character_Win, and the vote sequence finishes before both
			// walk out.
			yield return this.PlayVoteAniamtion( m_Character_A, m_Character_B );
		}
		else
		{			
			yield return this.PlayVoteAniamtion( m_Character_B, m_Character_A );
		}
		yield return this.MoveOut();
	}

	/// <summary>
	/// Plays the winner and loser animations at once. The coroutine lasts as long as the loser's
	/// clip.
	/// </summary>
	IEnumerator PlayVoteAniamtion( CCCharacterControl win, CCCharacterControl lose )
	{
		// The star effect is parented to the winner's body-centre bone, then snapped to that
		// bone's position with a fixed rotation.
		GameObject effect = CCLoad.LoadGameObject("Contest_Particle_Star",win.Bone.Body_Center.transform, true);
		effect.transform.position = win.Bone.Body_Center.transform.position;
		effect.transform.localEulerAngles = new Vector3(-9,10,-180);

		win.Animation.PlayAnimation( m_GameData.CA_Contest_Vote );
		ContestAnimationData _AnimationData 	= win.Animation.SceneAnimData as ContestAnimationData;
		// Pose is turned off so the pose logic in the animation data does not override the vote
		// clip.
		_AnimationData.SetPoseEnable( false );

		yield return this.PlayLose(lose);
		yield break;
	}

	/// <summary>
	/// Snaps the scene to the same layout MoveResult reaches by walking: main at the origin, A at
	/// x=1, B at x=-1, all facing the camera.
	/// </summary>
	public void SetResultState()
	{
		m_MainCharacter.gameObject.SetActive(true);
		m_MainCharacter.Shadow.gameObject.SetActive(true);
		// The main character gets a plain CCSceneAnimationData with standby only, not the contest
		// data the contestants use.
		CCSceneAnimationData _AniData = new CCSceneAnimationData();
		_AniData.SetStanbyData(m_GameData.CA_Basic_Standby);
		m_MainCharacter.Animation.SetAnimationData( _AniData );
		m_MainCharacter.Animation.SwitchAnimation();

		m_MainCharacter.transform.position 		= new Vector3(0,0,0);
		m_Character_A.transform.position 		= new Vector3(1,0,0);
		m_Character_B.transform.position 		= new Vector3(-1,0,0);
		m_Character_A.transform.localEulerAngles 	= Vector3.zero ;
		m_Character_B.transform.localEulerAngles 	= Vector3.zero ;

		//Facing Camera
		Vector3 cameraPos = Camera.main.transform.position;
		// Camera height is flattened per character so each one only yaws toward it.
		cameraPos.y = m_Character_A.transform.position.y;
		Quaternion quaternionA = Quaternion.LookRotation (cameraPos- m_Character_A.transform.position);
		m_Character_A.transform.localEulerAngles 	= quaternionA.eulerAngles;

		cameraPos = Camera.main.transform.position;
		cameraPos.y = m_Character_B.transform.position.y;
		Quaternion quaternionB = Quaternion.LookRotation ( cameraPos- m_Character_B.transform.position);
		m_Character_B.transform.localEulerAngles 	= quaternionB.eulerAngles;

	}

	IEnumerator PlayLose( CCCharacterControl _character )
	{
		_character.Animation.PlayAnimation( CCTool.RandomBool ? m_GameData.CA_Contest_Lose_01 : m_GameData.CA_Contest_Lose_02 );
		// Wait time is the chosen clip's length, looked up by name on this character's object.
		float time = CCTool.GetAnimLength(_character.gameObject, _character.Animation.CurrAnimData.AnimName );
		yield return new WaitForSeconds( time );
		yield break;
	}

	void PlayCongratulation( CCCharacterControl _character )
	{
		// Clears the shared static flag first, so a pose marked as playing does not block the
		// congratulation.
		ContestAnimationData.InPosePlaying = false;
		if( _character != m_Character_Selected )
		{
			ContestAnimationData _AnimationData = _character.Animation.SceneAnimData as ContestAnimationData;
			// The main character can still carry the CCSceneAnimationData set in SetResultState or
			// MoveResult. The cast then gives null, and a contest data object is installed
			// instead.
			if(_AnimationData == null)
			{
				_AnimationData = new ContestAnimationData();
				_character.Animation.SetAnimationData( _AnimationData );
			}
			_AnimationData.SetPoseEnable( true );
			
			_character.Animation.PlayAnimation( CCTool.RandomBool ? m_GameData.CA_Contest_Congratulate_01 : m_GameData.CA_Contest_Congratulate_02 );
		}

	}

	public IEnumerator ShowScoreWin()
	{	
		// Removing the selected character from the three candidates leaves the two losers. If
		// nothing was selected, nothing is removed and all three stay in the list.
		List< CCCharacterControl > _lostList = new List<CCCharacterControl>() { m_Character_A, m_Character_B, m_CharacterManager.MainCharacter };
		_lostList.Remove( m_Character_Selected );

		// One loser is drawn at random for the first lose clip; the one left over gets the second.
		int index = CCRandom.Range(0, 2);
		CCCharacterControl lose_01 = _lostList[ index ];
		lose_01.Animation.PlayAnimation( m_GameData.CA_Contest_Lose_01 );
		_lostList.Remove( lose_01 );
		CCCharacterControl lose_02 = _lostList[ 0 ];
		lose_02.Animation.PlayAnimation( m_GameData.CA_Contest_Lose_02 );

		m_Character_Selected.Animation.PlayAnimation( m_GameData.CA_Walk );
		// The local Z tween lasts one second to match the one-second wait before the win clip.
		CCAction.MoveLocalZ( m_Character_Selected.gameObject, 0.5f, 1, LeanTweenType.linear );
		yield return new WaitForSeconds( 1 );
		m_Character_Selected.Animation.PlayAnimation( m_GameData.CA_Contest_Win );
		// The win clip's length is read from the main character's object by clip name, whatever
		// character was selected.
		yield return new WaitForSeconds( CCTool.GetAnimLength(m_MainCharacter.gameObject, m_GameData.CA_Contest_Win.AnimName) );
		yield break;
	}

	/// <summary>
	/// Crowns the selected character, sets the others to congratulate, then loops forever until
	/// StopCongratulation stops it.
	/// </summary>
	IEnumerator PlayCongratulation()
	{
		this.AddCrown();

		PlayCongratulation( m_Character_A );
		PlayCongratulation( m_Character_B );
		PlayCongratulation( m_CharacterManager.MainCharacter );

		GameObject effect = CCLoad.LoadGameObject("Contest_Particle_Star",m_Character_Selected.Bone.Body_Center.transform, true);
		effect.transform.position = m_Character_Selected.Bone.Body_Center.transform.position;
		effect.transform.localEulerAngles = new Vector3(-9,10,-180);

		// The main character gets the flower sequence (clip, then standby with the flower's loop);
		// a contestant replays the crown clip and returns to SwitchAnimation. Each round ends with
		// a 3 s pause.
		while(true)
		{
			if( m_Character_Selected == m_CharacterManager.MainCharacter )
			{
				this.ShowFlower();
				m_Character_Selected.Animation.PlayAnimation( m_GameData.CA_Contest_Flower );
				yield return new WaitForSeconds( CCTool.GetAnimLength(m_Character_Selected.gameObject, m_GameData.CA_Contest_Flower.AnimName) );
				m_Character_Selected.Animation.PlayAnimation( m_GameData.CA_Contest_Flower_Standby );
				m_flower.GetComponent<Animation>().Play("loop");
				yield return new WaitForSeconds( 3 );
			}
			else
			{
				m_Character_Selected.Animation.PlayAnimation( m_GameData.CA_Contest_Crown );
				yield return new WaitForSeconds( CCTool.GetAnimLength(m_Character_Selected.gameObject, m_GameData.CA_Contest_Crown.AnimName) );

				m_Character_Selected.Animation.SwitchAnimation();
				yield return new WaitForSeconds( 3 );
			}
		}
	}

	public void ShowCongratulation()
	{
		m_CoroutineFlower = StartCoroutine(PlayCongratulation());
	}

	public void StopCongratulation()
	{
		// Guards against stopping before ShowCongratulation has ever run.
		if( m_CoroutineFlower != null )
		{
			StopCoroutine( m_CoroutineFlower );
		}
	}

	public void HideCharacter()
	{
		// Hides everything, the main character included; HideOther below leaves the main character
		// visible.
		this.HideFlower();

		m_Character_A.gameObject.SetActive(false) ;
		m_Character_B.gameObject.SetActive(false) ;
		m_Character_A.Shadow.gameObject.SetActive(false) ;
		m_Character_B.Shadow.gameObject.SetActive(false) ;


		m_CharacterManager.MainCharacter.gameObject.SetActive(false);
		m_CharacterManager.MainCharacter.Shadow.gameObject.SetActive(false);
	}


	public void HideOther()
	{
		this.HideFlower();
		
		m_Character_A.gameObject.SetActive(false) ;
		m_Character_B.gameObject.SetActive(false) ;
		m_Character_A.Shadow.gameObject.SetActive(false) ;
		m_Character_B.Shadow.gameObject.SetActive(false) ;
	}

	public void ShowCharacter()
	{
		// Re-enables A and B but not their shadows.
		this.HideFlower();

		m_Character_A.gameObject.SetActive(true) ;
		m_Character_B.gameObject.SetActive(true) ;
	}
	
	/// <summary>
	/// 0 picks A, 1 picks the main character, and any other value, including negatives, picks B.
	/// </summary>
	public void SetSelectedCharacter( int index )
	{
		if( index == 0 )
		{
			m_Character_Selected = m_Character_A;
		}
		else if( index == 1 )
		{
			m_Character_Selected = m_CharacterManager.MainCharacter;
		}
		else
		{
			m_Character_Selected = m_Character_B;
		}
	}

	public void AddCrown()
	{
		// The crown goes on whoever is selected, so SetSelectedCharacter must run first.
		CCDressItemData _crown = new CCDressItemData(DressSceneType.Default, DressCategoryType.Crown, 1, 1);
		m_Character_Selected.Dress.AddDress( _crown );
	}

	public void RemoveCrown()
	{
		if( m_Character_Selected != null )
		{
			m_Character_Selected.Dress.RemoveDress( DressCategoryType.Crown );
		}
	}

	/// <summary>
	/// Loaded once on first ShowFlower and kept; HideFlower only deactivates it.
	/// </summary>
	GameObject m_flower;
	void ShowFlower()
	{
		if( m_flower == null )
		{
			// The loaded object must carry an Animation component with clips named play and loop,
			// which ShowFlower and the congratulation loop call.
			m_flower = CCLoad.LoadGameObject("contest_rose",this.transform, true);
		}
		m_flower.transform.position = m_Character_Selected.transform.position;
		m_flower.gameObject.SetActive( true );
		m_flower.GetComponent<Animation>().CrossFade("play", 0.2f);
	}

	void HideFlower()
	{
		if( m_flower != null )
		{
			m_flower.gameObject.SetActive( false );
		}
	}

	
	/// <summary>
	/// Each contestant gets its own ContestAnimationData instance, so the two do not share pose
	/// state. Enabling also clears the static pose flag first.
	/// </summary>
	public void SetPoseEnable( bool enable )
	{
		if( enable )	ContestAnimationData.InPosePlaying = false;

		ContestAnimationData _AnimationData 		= new ContestAnimationData();
		_AnimationData.SetPoseEnable( enable );

		m_Character_A.Animation.SetAnimationData( _AnimationData );
		m_Character_A.Animation.SwitchAnimation();

		_AnimationData 	= new ContestAnimationData();
		_AnimationData.SetPoseEnable( enable );

		m_Character_B.Animation.SetAnimationData( _AnimationData );
		m_Character_B.Animation.SwitchAnimation();
	}

	ContestWalkEffect m_effect_A;
	ContestWalkEffect m_effect_B;
	public void AddWalkParticle()
	{
		m_effect_A = ContestWalkEffect.Create(m_Character_A.transform);
		m_effect_B = ContestWalkEffect.Create(m_Character_B.transform);
	}

	public void RemoveWalkParticle()
	{
		// Each effect is destroyed only if its reference is set.
		if( m_effect_A != null )	Destroy( m_effect_A.gameObject );
		if( m_effect_B != null )	Destroy( m_effect_B.gameObject );
	}

	IEnumerator ShowCameraEffect()
	{
		m_CameraEffect.gameObject.SetActive( true );
		yield return new WaitForSeconds( 6 );
		m_CameraEffect.gameObject.SetActive( false );
		yield break;
	}

	/// <summary>
	/// Only the tweens stop. A running Move coroutine still finishes its waits, sends its rotate
	/// signals and calls SwitchAnimation.
	/// </summary>
	public void StopMove()
	{
		CCAction.Stop( m_Character_A.gameObject );
		CCAction.Stop( m_Character_B.gameObject );
	}

	public bool IsTouch_A()
	{
		return m_Character_A.IsTouch();
	}
	
	public bool IsTouch_B()
	{
		return m_Character_B.IsTouch();
	}

	/// <summary>
	/// Replaces the stored effect reference for one side only.
	/// </summary>
	public void AddWalkEffect( bool _A )
	{
		if( _A )
		{
			m_effect_A = ContestWalkEffect.Create(m_Character_A.transform);
		}
		else
		{
			m_effect_B = ContestWalkEffect.Create(m_Character_B.transform);
		}
	}

	/// <summary>
	/// Only A's z is checked. Below zero means the contestants have not reached the stage line yet,
	/// so they first walk to the stage points and then turn toward the exits. Otherwise they go
	/// straight out with snapped turns.
	/// </summary>
	public IEnumerator MoveResultReady()
	{
		if( m_Character_A.transform.position.z < 0 )
		{
			StartCoroutine(this.MoveResultAction(m_Character_A, new Vector3 ( 0.56f, 0, 0.0f), new Vector3 ( 1.75f, 0, 1.75f)));
			yield return StartCoroutine(this.MoveResultAction (m_Character_B, new Vector3 (-0.56f, 0, 0.0f), new Vector3 (-1.75f, 0, 1.75f)));

		}
		else
		{
			StartCoroutine (Move (m_Character_A, new Vector3 ( 1.75f, 0, 1.75f), 1.5f, false, false, 0.3f));
			yield return StartCoroutine (Move (m_Character_B, new Vector3 (-1.75f, 0, 1.75f), 1.5f, false, false, 0.3f));
		}

		// Shadows are hidden once the contestants have left.
		m_Character_A.Shadow.gameObject.SetActive( false );
		m_Character_B.Shadow.gameObject.SetActive( false );
	}

	public IEnumerator MoveResult()
	{
		// The contestants are hidden and sent back to spawn so they can walk in again after the
		// main character.
		m_Character_A.gameObject.SetActive(false);
		m_Character_B.gameObject.SetActive(false);
		m_Character_A.transform.position 		= new Vector3 ( 2.81f, 0, -2.45f);
		m_Character_B.transform.localPosition 	= new Vector3 (-2.81f, 0, -2.45f);
		m_Character_A.Shadow.UpdatePosition();
		m_Character_B.Shadow.UpdatePosition();

		m_MainCharacter.gameObject.SetActive(true);
		CCSceneAnimationData _AniData = new CCSceneAnimationData();
		_AniData.SetStanbyData(m_GameData.CA_Basic_Standby);
		m_MainCharacter.Animation.SetAnimationData( _AniData );
		m_MainCharacter.Animation.SwitchAnimation();

		m_MainCharacter.transform.position 		= new Vector3 ( 2.81f, 0, -2.45f);
		m_MainCharacter.Shadow.gameObject.SetActive( true );
		m_MainCharacter.Shadow.UpdatePosition();

		// The dog prop is optional: it loops its walk clip during the main character's entry and
		// switches to idle once she arrives.
		GameObject dog = PersonalShopperData.Instance.GetProp( PersonalProp.Dog );
		Animation dog_ani = null;
		if(dog!=null)
		{
			dog.gameObject.SetActive( true );
			dog_ani = dog.GetComponent<Animation>();
			dog_ani.wrapMode = WrapMode.Loop;
			dog_ani.Play("prop_04_walk");
		}

		// The main path is about 3.74 units long, so the walk takes about 2.49 s at 1.5 before the
		// contestants appear.
		yield return StartCoroutine(Move (m_MainCharacter, MoveResultPath_Main, 1.5f, false, true, 0.1f));
		Vector3 target = new Vector3(0.2525584f,1.483839f,4.925374f);
		// Target height is flattened to the character's, so the turn toward the fixed point is yaw
		// only.
		target.y = m_MainCharacter.transform.position.y;
		Quaternion _Quaternion_Main = Quaternion.LookRotation ( target- m_MainCharacter.transform.position);
		m_MainCharacter.transform.localEulerAngles = _Quaternion_Main.eulerAngles;

		if( dog_ani != null )
		{
			dog_ani.Play("prop_04_idle");
		}

		m_Character_A.gameObject.SetActive(true);
		m_Character_B.gameObject.SetActive(true);
		m_Character_A.Shadow.gameObject.SetActive( true );
		m_Character_B.Shadow.gameObject.SetActive( true );
		m_Character_A.Animation.PlayAnimation (m_GameData.CA_Walk);
		m_Character_B.Animation.PlayAnimation (m_GameData.CA_Walk);
		// Both result paths end at x = ±1, either side of the main character, and mirror each
		// other, so awaiting B covers A.
		StartCoroutine(Move (m_Character_A, MoveResultPath_A, 1.5f, false, true, 0.1f));
		yield return StartCoroutine (Move (m_Character_B, MoveResultPath_B, 1.5f, false, true, 0.1f));

		target = new Vector3(0.2525584f,1.483839f,4.925374f);
		target.y = m_Character_A.transform.position.y;
		Quaternion _Quaternion_A = Quaternion.LookRotation ( target- m_Character_A.transform.position);
		m_Character_A.transform.localEulerAngles = _Quaternion_A.eulerAngles;

		target = new Vector3(0.2525584f,1.483839f,4.925374f);
		target.y = m_Character_B.transform.position.y;
		Quaternion _Quaternion_B = Quaternion.LookRotation ( target- m_Character_B.transform.position);
		m_Character_B.transform.localEulerAngles = _Quaternion_B.eulerAngles;
	}
	
	/// <summary>
	/// A two-leg walk at a fixed 1.5 speed: snap-face and move to middlePos, tween a 0.3 s turn
	/// toward endPos, then move there. Unlike Move, it sends no rotate signal.
	/// </summary>
	IEnumerator MoveResultAction(CCCharacterControl Character, Vector3 middlePos, Vector3 endPos)
	{
		float speed = 1.5f;

		if (Character.Animation.CurrAnimData != m_GameData.CA_Walk) 
		{
			Character.Animation.PlayAnimation (m_GameData.CA_Walk);
		}

		Quaternion _Quaternion = Quaternion.LookRotation (middlePos - Character.transform.position);
		Character.transform.localEulerAngles = _Quaternion.eulerAngles;
		float length = Vector3.Distance (middlePos, Character.transform.position);
		float time = length / speed;
		CCAction.Move (Character.gameObject, middlePos, time, LeanTweenType.linear);
		yield return new WaitForSeconds (time);

		Quaternion _EndQuaternion = Quaternion.LookRotation (endPos - Character.transform.position);
		CCAction.RotateTo (Character.gameObject, _EndQuaternion.eulerAngles, 0.3f, LeanTweenType.linear);
		yield return new WaitForSeconds (0.3f);

		length = Vector3.Distance (endPos, Character.transform.position);
		time = length / speed;
		CCAction.Move (Character.gameObject, endPos, time, LeanTweenType.linear);
		yield return new WaitForSeconds (time);
	}


	public IEnumerator CatWalkMoveStart()
	{
		// Clearing CurrAnimData makes Move's walk check fail, so the walk clip always restarts.
		m_CharacterManager.MainCharacter.Animation.CurrAnimData = null;
		m_CharacterManager.MainCharacter.transform.position = new Vector3 ( 2.81f, 0, -2.45f);
		m_CharacterManager.MainCharacter.gameObject.SetActive(true);
		m_CharacterManager.MainCharacter.Shadow.gameObject.SetActive(true);
		m_CharacterManager.MainCharacter.Shadow.UpdatePosition();
		
		// From spawn to the origin is about 3.73 units, so about 2.49 s.
		yield return this.Move(m_CharacterManager.MainCharacter, new Vector3 (0, 0, 0), 1.5f, false, true, 0.15f);
	}


	public IEnumerator CatWalkMoveIn()
	{
		// Origin to (0,0,9) is 9 units, so a 6 s walk with snapped turns.
		yield return this.Move(m_CharacterManager.MainCharacter, new Vector3(0,0,9), 1.5f, false, false, 0.3f);
	}

	public IEnumerator CatWalkMoveOut()
	{
		// Returns to the origin with slower 0.6 s turns at both ends.
		yield return this.Move(m_CharacterManager.MainCharacter, new Vector3(0,0,0), 1.5f, true, true, 0.6f);
	}

	public IEnumerator CatWalkMoveEnd()
	{
		// Leaves along MoveOutPath_Main, which starts at the origin where CatWalkMoveOut ends;
		// about 5.13 units, so about 3.42 s.
		yield return this.Move(m_CharacterManager.MainCharacter, MoveOutPath_Main, 1.5f, true, false, 0.3f);
	}

	public bool IsCharacterWin_A()
	{
		return m_Character_Win == m_Character_A;
	}

	public bool IsCharacterWin_B()
	{
		return m_Character_Win == m_Character_B;
	}

	/// <summary>
	/// Overrides the random winner chosen in ResetDress.
	/// </summary>
	public void SetWin_A()
	{
		m_Character_Win = m_Character_A;
	}
	public void SetWin_B()
	{
		m_Character_Win = m_Character_B;
	}

	/// <summary>
	/// Sums the straight distances between consecutive points. An empty or single-point array
	/// returns 0, and a repeated point adds 0.
	/// </summary>
	float getPathLength(Vector3[] pPath)
	{
		float allLength = 0;
		for(int i = 0; i < pPath.Length-1; i++)
		{
			allLength += Vector3.Distance(pPath[i], pPath[i+1]);
		}

		return allLength;
	}
	
	/// <summary>
	/// Filled in Start; null before then.
	/// </summary>
	Vector3[] MoveInPath_A;
	Vector3[] MoveInPath_B;
	Vector3[] MoveResultPath_A;
	Vector3[] MoveResultPath_B;
	Vector3[] MoveResultPath_Main;
	Vector3[] MoveOutPath_Main;


}
