using UnityEngine;
using PrilaLia;

public class AnimEvents : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public void Play321Beep()
	{
		SimpleSoundManager.PlayEffect(SoundList.Instance.CountdownBeep);
	}

	public void StartRace()
	{
		// Only plays the go sound; nothing in this method starts the race itself.
		SimpleSoundManager.PlayEffect(SoundList.Instance.CountdownGo);
	}
}
