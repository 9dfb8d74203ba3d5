/*
 * Immutable holder of five values fixed at construction: four byte settings (startX, startY,
 * animNumX, animNumY) and a repeat flag. Each value is exposed through a get-only property.
 */
using UnityEngine;

public class MyAnimation
{
		private byte _animNumX;
		private byte _animNumY;
		private byte _startX;
		private byte _startY;
		private bool _repeatFlg;

		/// <summary>
		/// No checks are made; each value is stored as given, so the byte parameters already limit
		/// the numbers to 0–255.
		/// </summary>
		public MyAnimation (byte startX, byte startY, byte animNumX, byte animNumY, bool repeatFlg)
		{
				_startX = startX;
				_startY = startY;
				_animNumX = animNumX;
				_animNumY = animNumY;
				_repeatFlg = repeatFlg;
		}

		public byte animNumX { 
				get {
						return _animNumX;
				}
		}

		public byte animNumY { 
				get {
						return _animNumY;
				}
		}
	
		public byte startX {
				get {
						return _startX;
				}
		}
	
		public byte startY {
				get {
						return _startY;
				}
		}

		public bool repeatFlg {
				get {
						return _repeatFlg;
				}
		}
}
