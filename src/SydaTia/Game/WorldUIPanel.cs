/*
 * GuideHandler shows a tutorial hand with a point and a line, bobs the hand in a looping tween,
 * and resets everything on Hide. WorldUIPanel publishes itself in the static S when its UI
 * initialises and passes init, open and close on to its info and stamina controllers.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class GuideHandler : WorldUIBindPos {
		[SerializeField] ImageFrameAnim  m_Hand;
		[SerializeField] UnityEngine.UI.Image  m_HandImg;
		[SerializeField] UnityEngine.UI.Image m_Point;
		[SerializeField] UnityEngine.UI.Image m_Line;
		Vector3 m_InitPos;

		void Awake()
		{
			// The start position is recorded before any tween so Hide can put the hand back.
			m_InitPos = m_Hand.transform.localPosition;
			m_Hand.gameObject.SetActive(false);
			m_Point.gameObject.SetActive(false);
			m_Line.gameObject.SetActive(false);
		}

		public void Show()
		{
			m_Hand.gameObject.SetActive(true);
			m_Hand.Play(false);
			m_Point.gameObject.SetActive(true);
			m_Line.gameObject.SetActive(true);
			// Loops forever, moving the hand from its start to local y -200 over one second in
			// each cycle.
			m_Hand.transform.DOLocalMoveY(-200, 1f).SetLoops(-1);
		}

		public void Hide()
		{
			// The looping tween must be killed first, or it would keep moving the hand after the
			// position reset.
			m_Hand.transform.DOKill();
			m_Hand.transform.localPosition = m_InitPos;
			m_Hand.gameObject.SetActive(false);
			m_Point.gameObject.SetActive(false);
			m_Line.gameObject.SetActive(false);
		}

		void OnHandClick(bool rev) {
			
		}
	}

	public class WorldUIPanel : AbstractPanel
	{
		//static variable
		public static WorldUIPanel S;

		[SerializeField] private UIInfoBtnCtrller m_CtrllerInfo;
		[SerializeField] public UIStaminaCtrller m_CtrllerStamina;
		[SerializeField] private GameObject m_ObjHint;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			S = this;
			m_CtrllerInfo.OnInit(this);
			m_CtrllerStamina.OnInit(this);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			m_CtrllerInfo.OnOpen(args);
			m_CtrllerStamina.OnOpen(args);
		}

		protected override void OnClose()
		{
			base.OnClose();
			m_CtrllerInfo.OnClose();
			m_CtrllerStamina.OnClose();
		}
	}
}
