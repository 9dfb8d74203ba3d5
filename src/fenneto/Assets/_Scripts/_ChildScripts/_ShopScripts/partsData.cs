/*
 * Holds one Vector3 set at construction and exposes it read-only as pos.
 */
using UnityEngine;

class partsData
{
		private Vector3 _pos;

		public partsData (Vector3 paramPos)
		{
				_pos = paramPos;
		}

		public Vector3 pos {
				get {
						return _pos;
				}
		}
}
