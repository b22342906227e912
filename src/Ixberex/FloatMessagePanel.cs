/*
 * Animates pooled text items that move from m_StartPos to m_EndPos and then fade out, spaced at
 * least m_SendOffsetTime apart. A message that arrives too soon after the last one is pushed onto
 * m_MsgStack. Update pops one message per allowed interval while the panel is open, so queued
 * messages come out newest first. m_AnimItemCount counts items still moving or fading. Once the
 * stack is empty and that count is zero, the panel closes itself. The pool, stack and start colour
 * are set up by OnUIInit or on the first show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/**
	 * 飘字信息提示面板
	 * \brief 类似MMORPG游戏常出现的飘字动效
	 */
	public class FloatMessagePanel : AbstractPanel
	{
		[SerializeField]
        private float m_AnimTime     = 1.0f;
		[SerializeField]
        private float m_SendOffsetTime  = 0.1f;
		[SerializeField]
		private GameObject  m_Prefab;
		[SerializeField]
		private Transform   m_Root;
		[SerializeField]
		private Vector3     m_StartPos;
		[SerializeField]
		private Vector3     m_EndPos;

        private Stack<FloatMsg> m_MsgStack      ;
		private GameObjectPool  m_GameObjectPool;
		private float 	      m_LastSendTime;
		private int           m_AnimItemCount;
		private bool          m_IsOpen;
		private bool          m_IsInit;
		private Color         m_InitColor;

		public override int sortIndex
		{
			get
			{
				return 20000001;
			}
		}

		protected override void OnUIInit()
		{
			InitFloatMessage ();
		}

		protected override void OnOpen()
		{
			m_IsOpen = true;
		}

		protected override void OnClose()
		{
			m_IsOpen = false;
		}

		protected override void OnPanelOpen(params object[] args)
		{
			if (args == null || args.Length == 0) {
				return;
			}
			string msg = args [0] as string;
			if (msg == null) {
				return;
			}
			this.PlayFloatMessage (msg);
		}

		public void ShowMsg(string msg){
			if (msg == null) {
				return;
			}
			this.PlayFloatMessage (msg);
		}

		protected override void BeforeDestroy()
		{
			if(m_GameObjectPool != null) {
				m_GameObjectPool.RemoveAllObject(true, false);
				m_GameObjectPool = null;
			}
		}

		public void PlayFloatMessage(string msg) {
			PlayFloatMessage (msg, Vector3.zero, Vector3.zero);
		}

		public void PlayFloatMessage(string msg, Vector3 from, Vector3 to) {

			// Returns before anything is allocated from the pool while the application is
			// quitting.
			if (MonoSingleton.isApplicationQuit)
			{
				return;
			}

			FloatMsg floatMsg = new FloatMsg ();
			floatMsg.message = msg;
			ShowMsg (floatMsg);
		}

		//拉入物体池
		private void InitFloatMessage() {
			m_MsgStack = new Stack<FloatMsg>();
			m_GameObjectPool = TMonoSingleton<GameObjectPoolMgr>.S.CreatePool("FloatMessagePool",m_Prefab,-1,5, TSingleton<UIPoolStrategy>.S);
			// The prefab is deactivated so it serves only as a template. Its Text colour is saved
			// because every animation fades the text alpha to 0, and reused items must be reset to
			// this colour.
			m_Prefab.SetActive (false);
			Text text = m_Prefab.GetComponentInChildren<Text> ();
			m_InitColor = text.color;
			m_IsInit = true;
		}

		private bool CheckIsShowAble(){
			// Uses realtimeSinceStartup, so Time.timeScale does not change the spacing. Example:
			// with m_SendOffsetTime 0.1, a call 0.05 s after the last send is queued, while a call
			// 0.15 s after it is shown at once.
			if (Time.realtimeSinceStartup - m_LastSendTime > m_SendOffsetTime) {
				return true;
			}
			return false;
		}

		private void ShowMsg(FloatMsg msgVo, bool check = true) {
			if (!m_IsInit) {
				this.InitFloatMessage ();
			}
			// Update passes check as false because it has already tested the interval before
			// popping.
			if (check && !CheckIsShowAble ()) {
				m_MsgStack.Push (msgVo);
				return;
			}
			GameObject obj = m_GameObjectPool.Allocate ();
			if (obj) {
				obj.SetActive (true);
				// The count goes up before the tween starts and goes down only after the text fade
				// completes and the object is recycled. This keeps Update from closing the panel
				// while an item is still visible.
				m_AnimItemCount++;
				obj.GetComponentInChildren<FloatMessageItem> ().SetFloatMsg (msgVo);
				obj.transform.SetParent (m_Root, true);
				obj.transform.localPosition = m_StartPos;
				Image bg = obj.GetComponentInChildren<Image> ();
				Text text = obj.GetComponentInChildren<Text> ();
				bg.color = new Color (0, 0, 0, 0.6f);
				text.color = m_InitColor;

				//飘字动画
				obj.transform
					.DOLocalMove (m_EndPos, m_AnimTime)
					.SetEase (Ease.Linear)
					.OnComplete (delegate {
						// The background and the text fade in parallel over m_AnimTime. Recycling
						// is tied only to the text fade.
						bg.DOFade(0, this.m_AnimTime);
						text.DOFade(0, this.m_AnimTime).OnComplete(delegate {
							this.m_GameObjectPool.Recycle(obj);
							this.m_AnimItemCount--;
						});
					});
				// The send time is updated only when the pool actually returned an object.
				m_LastSendTime = Time.realtimeSinceStartup;
			}
		}

		// Update is called once per frame
		private void Update () {
			if (!m_IsOpen) {
				return;
			}
			// Queued messages are drained before the panel may close. Closing also waits for
			// running animations to reach zero.
			if (m_MsgStack.Count != 0) {
				if (CheckIsShowAble ()) {
					this.ShowMsg (m_MsgStack.Pop (),false);
				}
			} else {
				if (m_AnimItemCount == 0) {
					this.CloseSelfPanel ();
				}
			}
		}
	}
}
