/*
 * Makes chosen keys count as input keys for a control by setting IsInputKey in its PreviewKeyDown
 * handler, so the keys reach the control's KeyDown instead of being taken by form navigation. Keys
 * are registered with AddKey, and AddAllowKey registers the four arrow keys.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WelmeRex.GuiUtil.ControlTools
{
	//ホストフォームを入力フォームとして認めさせるため、
	//IsInputKey の設定を行うクラス
	//
	//指定したキーのみ IsInputKey をセットして、入力キー（他にフォーカスありの
	//ControlにそのEventを渡す）として処理させる

	public class PreKey2InputKey
	{
		protected Control ref_ctrl;
		/// <summary>
		/// Used as a set, where each key maps to itself. AddKey skips duplicates.
		/// </summary>
		protected System.Collections.Generic.SortedList<Keys, Keys> input_keys;

		public PreKey2InputKey()
		{
			ref_ctrl = null;
			input_keys = new System.Collections.Generic.SortedList<Keys, Keys>();
		}

		public PreKey2InputKey(Control arg_ctrl)
		{
			ref_ctrl = arg_ctrl;
			input_keys = new System.Collections.Generic.SortedList<Keys, Keys>();

			ref_ctrl.PreviewKeyDown += new PreviewKeyDownEventHandler(OnPreviewKeyDown);
		}

		/// <summary>
		/// Meant for use after the parameterless constructor. Each call adds one more handler
		/// subscription.
		/// </summary>
		public void Init(Control arg_ctrl)
		{
			ref_ctrl = arg_ctrl;

			ref_ctrl.PreviewKeyDown += new PreviewKeyDownEventHandler(OnPreviewKeyDown);
		}

		public void AddKey(Keys k)
		{
			if(! input_keys.ContainsKey(k))
				input_keys.Add(k, k);
		}

		public void AddAllowKey()
		{
			AddKey(Keys.Left);
			AddKey(Keys.Right);
			AddKey(Keys.Up);
			AddKey(Keys.Down);
		}

		public void OnPreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
		{
			// Matches on KeyCode, which excludes modifiers, so Shift+Left is accepted when Left is
			// registered.
			if(input_keys.ContainsKey(e.KeyCode))
				e.IsInputKey = true;
		}
	}
}
