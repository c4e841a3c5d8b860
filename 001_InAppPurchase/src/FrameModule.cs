/*
 * Sizes a frame widget and its background child around a content widget and places the frame at
 * the content's position, 0.01 lower on y. The frame is 43 plus half the content width wide and 64
 * plus half its height tall, at least 24 by 24. The background is 31 plus the full width wide and
 * 53 plus the full height tall, at least 12 by 12. For example, content of 200 by 100 gives a 143
 * by 114 frame and a 231 by 153 background.
 */
using UnityEngine;

public class FrameModule : UIModule
{

		private UIWidget widget;

		public void Init(UIWidget frameContent)
		{
				base.Init();
				Show(frameContent);
		}

		public void Show(UIWidget frameContent)
		{
				base.Show();

				const int FRAME_WIDTH = 43;
				const int FRAME_HEIGHT = 64;
				const int FRAME_SMALL_WIDTH = 24;
				const int FRAME_SMALL_HEIGHT = 24;

				const int BG_WIDTH = 31;
				const int BG_HEIGHT = 53;
				const int BG_SMALL_WIDTH = 12;
				const int BG_SMALL_HEIGHT = 12;

				var widget = GetComponent<UIWidget>();
				widget.width = (int)(FRAME_WIDTH + (frameContent.width * 0.5f));
				if (widget.width < FRAME_SMALL_WIDTH) {
						widget.width = FRAME_SMALL_WIDTH;
				}
				widget.height = (int)(FRAME_HEIGHT + (frameContent.height * 0.5f));
				if (widget.height < FRAME_SMALL_HEIGHT) {
						widget.height = FRAME_SMALL_HEIGHT;
				}
				// Takes the second widget found under this object as the background, so at least
				// two must exist.
				var bg = GetComponentsInChildren<UIWidget>() [1];
				bg.width = BG_WIDTH + frameContent.width;
				if (bg.width < BG_SMALL_WIDTH) {
						bg.width = BG_SMALL_WIDTH;
				}
				bg.height = BG_HEIGHT + frameContent.height;
				if (bg.height < BG_SMALL_HEIGHT) {
						bg.height = BG_SMALL_HEIGHT;
				}

				transform.position = new Vector3(frameContent.transform.position.x, frameContent.transform.position.y - 0.01f, frameContent.transform.position.z);
		}
	
}
