// Stand-in for the kairo framework's key canvas (kairo.unity.ui.Canvas): the keys pressed this
// frame. The host presses a key with KeyClick before Update and calls EndFrame after Draw.
namespace kairo.unity.ui
{
	public class Canvas
	{
		static Canvas instance_;

		int keyState_;
		int keyPulse_;

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		/// <summary>Presses the key for the current frame: held and newly pressed until EndFrame.</summary>
		public void KeyClick(int key)
		{
			keyState_ |= key;
			keyPulse_ |= key;
		}

		public bool CheckKeyState(int key)
		{
			return (keyState_ & key) != 0;
		}

		public bool CheckKeyPulse(int key)
		{
			return (keyPulse_ & key) != 0;
		}

		public void UpdateSoftLabel() { }

		/// <summary>Host side: releases every key pressed this frame.</summary>
		public void EndFrame()
		{
			keyState_ = 0;
			keyPulse_ = 0;
		}
	}
}
