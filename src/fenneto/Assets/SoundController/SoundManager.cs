using UnityEngine;

//番号の音を鳴らす（Resources/Sound/se_000, bgm_000 ...）
public class SoundManager : MonoBehaviour {

	public const int SE_002_evolution_new = 2;		//進化した
	public const int SE_007_breath = 7;				//進化中の息

	public static SoundManager Instance;

	private AudioSource bgm;
	private AudioSource se;
	private bool soundFlg = true;

	void Awake () {
		// The last SoundManager to wake becomes Instance.
		Instance = this;
		bgm = gameObject.AddComponent<AudioSource>();
		bgm.loop = true;
		se = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySE(int index)
	{
		// PlayOneShot lets sound effects overlap on one source, while bgm keeps a single clip.
		se.PlayOneShot(LoadClip("se_", index));
	}

	//BGMは1つだけループで鳴らす
	public void PlayBGM(int index)
	{
		bgm.clip = LoadClip("bgm_", index);
		bgm.Play();
	}

	public void StopBGM()
	{
		bgm.Stop();
	}

	//サウンドのオン・オフ
	public bool SoundFlg {
		get { return soundFlg; }
		set {
			soundFlg = value;
			if (!value) {
				// BGM is paused, not stopped, so turning sound back on resumes it where it left
				// off.
				bgm.Pause();
			}
			bgm.mute = !value;
			se.mute = !value;
			if (value) {
				bgm.UnPause();
			}
		}
	}

	AudioClip LoadClip(string kind, int index)
	{
		// The index is padded to three digits: 7 loads Sound/se_007.
		return (AudioClip)Resources.Load("Sound/" + kind + index.ToString("000"), typeof(AudioClip));
	}
}
