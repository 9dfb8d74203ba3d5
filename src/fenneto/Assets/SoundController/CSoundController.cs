/*
 * Chooses the background music every frame from game state, with fever mode taking priority over a
 * boss fight and a boss fight over the default track. It remembers the last index sent to
 * SoundManager, so a track is started only when the choice changes.
 */
using UnityEngine;

public class CSoundController : MonoBehaviour
{
		private CFeverModeController _fever;
		private sbyte nowBGM;

		private CBossController _bossController;

		// Use this for initialization
		void Start ()
		{
				// -1 matches no track index, so the PlayBGM(2) below always reaches SoundManager
				// at start.
				nowBGM = -1;
				PlayBGM (2);
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Priority: index 1 while fever mode is on, else 3 while a boss exists, else 2.
				if (fever.feverFlg) {
						PlayBGM (1);
				} else if (bossController.Boss != null) {
						PlayBGM (3);
				} else {
						PlayBGM (2);
				}
		}

		public void PlayBGM (sbyte index)
		{
				// Calls with the index already playing do nothing, which keeps Update from
				// restarting the track each frame.
				if (nowBGM != index) {
						SoundManager.Instance.PlayBGM (index);
						nowBGM = index;
				}
		}

		private CFeverModeController fever {
				get {
						return _fever ?? (_fever = GameObject.Find ("GameController").GetComponent<CFeverModeController> ());
				}
		}

		private CBossController bossController {
				get {
						return _bossController ?? (_bossController = GameObject.Find ("GameController").GetComponent<CBossController> ());
				}
		}

		/// property
		/// Index (0~): スクリプト内で監理
		public sbyte NowBGM {
				get {
						return nowBGM;
				}
		}
}
