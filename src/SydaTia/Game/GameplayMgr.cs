/*
 * Boots gameplay: without a stored user id it shows the login panel and waits for LoginCallBack,
 * which repeats the same setup after 0.8 s with the login code. Setup is CreditMgr init, a new
 * PlayerInfoMgr, LoadRes (loader, sprites, effect control, background music), then StartGameplay.
 * StartGameplay registers pause and focus handlers, checks the offline gap and starts the periodic
 * play-time record, registers the validator and starts LevelMgr and ShakeDrawMgr. Focus loss saves
 * GameData, and vibration is throttled.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class GameplayMgr : TMonoSingleton<GameplayMgr>
	{
		private PlayerInfoMgr m_PlayInfoMgr;
		private ResLoader m_Loader;
		private SpritesHandler m_SprHandler;

		public Transform trsRootEffect;
		public Transform trsRootEntity;

		private int m_GameplayTimer;
		private bool m_Inited;
		private bool m_IsPlaying;
		/// <summary>
		/// Seconds left before another vibration is allowed; Update counts it down.
		/// </summary>
		private float m_BuzzLocker;
		
		public ResLoader ResLoader
		{
			get { return m_Loader; }
		}

		public SpritesHandler GameSprHandler
		{
			get { return m_SprHandler; }
		}

		public bool isPlaying
		{
			get { return m_IsPlaying; }
			set { m_IsPlaying = value; }
		}

		private void Update()
		{
			if (m_BuzzLocker > 0)
			{
				m_BuzzLocker -= Time.deltaTime;
			}
		}

		public void InitGameplay()
		{
			// Multi-touch is disabled for the whole session.
			Input.multiTouchEnabled = false;

			TMonoSingleton<CreditMgr>.S.InitInfo();
				if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
				{
					CreditLoginPanel.OnLoginCallBack += this.LoginCallBack;
					TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.LogoPanel);
					TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditLoginPanel);
				}
				else
				{
					TMonoSingleton<CreditMgr>.S.Init();
					m_PlayInfoMgr = new PlayerInfoMgr();
					LoadRes();
					TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.LogoPanel);
					{
						StartGameplay();
					}
				}
		}

		public void LoginCallBack(string wechatCode)
		{
			Timer.S.Post2Scale((v) =>
			{
				TMonoSingleton<CreditMgr>.S.Init(wechatCode);
				m_PlayInfoMgr = new PlayerInfoMgr();
				LoadRes();
				TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(CreditUI.CreditLoginPanel);

				StartGameplay();
			}, 0.8f);		
		}

		private void LoadRes()
		{
			m_Loader = ResLoader.Allocate(GetType().Name);
			m_SprHandler = new SpritesHandler();

			InitGamePool();
			InitAudio();
		}

		private void StartGameplay()
		{
			TSingleton<EventSystem>.S.Register<EngineEventID>(EngineEventID.OnApplicationPauseChange, OnGamePauseChange);
			TSingleton<EventSystem>.S.Register<EngineEventID>(EngineEventID.OnApplicationFocusChange, OnGameFocusChange);
			
			TSingleton<GetPropertyMgr>.S.Init();
			CheckTimeReward();
			
			TSingleton<CreditTaskMgr>.S.RegisterValidator(new GameParamValidator());
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger);
			
			TMonoSingleton<LevelMgr>.S.Init();
			
			TSingleton<ShakeDrawMgr>.S.Init();
		}

		private void InitAudio()
		{
			var bgm = TMonoSingleton<AudioMgr>.S.PlayBg(TDCreditConstTable.GetKeyStr("SOUND_MAINBGM"));
			TMonoSingleton<AudioMgr>.S.SetVolume(bgm, 1.0f);
			
			SoundButton.defaultClickSound = TDCreditConstTable.GetKeyStr("SOUND_DEFAULT_BUTTON");
		}

		protected void InitGamePool()
		{
			// EffectControl must get the loader here, after LoadRes has allocated it.
			TMonoSingleton<EffectControl>.S.InitEffectControl(m_Loader);
		}

		public void StartTimeRecord()
		{
			//走一个记录啊
			OnGameTimeRecord(0);
			// OnGameTimeRecord has already run once, so the timestamp is saved before the first
			// timer tick; the timer id is kept in m_GameplayTimer.
			m_GameplayTimer = TMonoSingleton<Timer>.S.Post2Really(OnGameTimeRecord, 60, -1);
		}

		private void OnGamePauseChange(int key, params object[] args)
		{
			// args[0] must be a bool; only unpausing triggers the offline check.
			bool isPause = (bool)args[0];
			if (!isPause)
			{
				Log.i("Game Unpause.");
				
				CheckTimeReward(true);
			}
		}

		private void OnGameFocusChange(int key, params object[] args)
		{
			bool isFocus = (bool)args[0];
			if (isFocus)
			{
				return;
			}
			
			//失去焦点，保存所有相关数据
			DataClassHandler<GameData>.Save(false);
		}

		/// <summary>
		/// Each record stamps the current time, resets daily parameters and saves GameData.
		/// </summary>
		private void OnGameTimeRecord(int count)
		{
			DataClassHandler<GameData>.data.SetLastPlayTime(CustomExtensions.GetTimeStamp());
			DataClassHandler<GameData>.data.ResetDailyParams();
			DataClassHandler<GameData>.Save(false);
		}
		
		//检查关闭游戏时间段内，是否需要奖励
		private void CheckTimeReward(bool isPauseCheck = false)
		{
			// Timestamps are millisecond strings since the Unix epoch; empty or "0" skips the gap
			// check.
			var timeString = DataClassHandler<GameData>.data.lastPlayTimeString;
			if (!string.IsNullOrEmpty(timeString) && timeString != "0")
			{
				var startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
				var nowTime = CustomExtensions.GetTimeStamp();
				if (!string.IsNullOrEmpty(nowTime))
				{
					var lastPlayMillis = long.Parse(nowTime);
					// TryParse replaces the value parsed from now with the stored time, and sets
					// it to 0 if the stored string fails to parse.
					long.TryParse(timeString, out lastPlayMillis);
					var lastPlayDate = startTime.AddMilliseconds(lastPlayMillis);
					
					var lastSkipSec = (int)((System.DateTime.Now - lastPlayDate).TotalSeconds);
					Log.i(lastSkipSec);
					// A gap over 120 s, e.g. 300 s, calls PlayOffTimeInter only on the unpause
					// path; that method's body is empty.
					if (lastSkipSec > 60 * 2)
					{
						if (isPauseCheck)
						{
							PlayOffTimeInter();
						}
					}
				}
			}
			
			// After an unpause only the last play time is refreshed; at startup the recurring
			// record timer is started instead.
			if (isPauseCheck)
			{
				DataClassHandler<GameData>.data.SetLastPlayTime(CustomExtensions.GetTimeStamp());	
			}
			else
			{
				StartTimeRecord();
			}
		}

		public bool CheckIsOnline()
		{
			// Only NotReachable counts as offline; any carrier or local network counts as online.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				return false;
			}
			
			return true;
		}

		private void PlayOffTimeInter()
		{
		}

		public void GameBuzz()
		{
			// Allows at most one vibration per 0.1 s; extra calls inside that window are dropped.
			if (m_BuzzLocker <= 0)
			{
				CustomExtensions.DoBuzz();
				m_BuzzLocker = 0.1f;
			}
		}
	}
}
