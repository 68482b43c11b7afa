/*
 * Plays the current chapter's cutscene movie, then updates saved progress and chooses the next
 * screen once the movie ends or the player skips it. OnEnable reads the chapter from
 * MainGameController, picks that chapter's texture, starts it and switches the music. Update
 * checks each frame whether playback has stopped. LoadMapScreen is the single exit path, reached
 * either from Update or from a skip button. It changes maxChapter, currentChapter and maxLevel on
 * the shared controller before loading the next scene.
 */
using UnityEngine;

public class ComicsController : MonoBehaviour
{
	
	public Texture[] video;
	public UITexture texture;
	    
	private int chapter;
	private MovieTexture movTexture;
	/// <summary>
	/// Set true in OnEnable and cleared by the first LoadMapScreen call, so Update and the skip
	/// button together route only once per showing.
	/// </summary>
	private bool canSkip;

	void OnEnable()
	{
		canSkip = true;
        chapter = MainGameController.Instance.currentChapter;
        texture.material.mainTexture = video[chapter];
        movTexture = texture.material.mainTexture as MovieTexture;
        movTexture.Play();
		// The music clip index is the chapter plus 10, so chapter 3 requests clip 13.
		MainGameController.Instance.soundController.SwitchMusicClip(chapter + 10);
	}
	
	void Update()
	{
        if (!movTexture.isPlaying && canSkip)
        {
			LoadMapScreen();
        }
    }
    
	public void LoadMapScreen()
	{
		if(canSkip)
		{
        Debug.Log("com start "+ MainGameController.Instance.maxLevel + " " +MainGameController.Instance.maxChapter);
        canSkip = false;

        if (movTexture.isPlaying)
        {
            movTexture.Stop();
        }

        // A chapter unlocks only when the furthest chapter's movie is watched, and never past 9:
        // current 4 and max 4 gives max 5, while current 2 and max 4 leaves max unchanged.
        if(MainGameController.Instance.currentChapter == MainGameController.Instance.maxChapter && MainGameController.Instance.currentChapter != 9)
        {           
            MainGameController.Instance.maxChapter++;           
        }
        MainGameController.Instance.currentChapter = MainGameController.Instance.maxChapter;

        // With maxLevel 0 and maxChapter 1, level 1 starts directly. With maxLevel 0 in a later
        // chapter, maxLevel becomes 1 and the map opens.
        if (MainGameController.Instance.maxLevel == 0 && MainGameController.Instance.maxChapter == 1)
        {
            MainGameController.Instance.maxLevel++;
            MainGameController.Instance.currentLevel = MainGameController.Instance.maxLevel;
            MainGameController.Instance.LoadGame();
        }
        else if (MainGameController.Instance.maxLevel == 0 && MainGameController.Instance.maxChapter > 1)
	    {
	        MainGameController.Instance.maxLevel++;            
	        MainGameController.Instance.LoadMap();
        }
        else if (MainGameController.Instance.maxLevel > 0 && MainGameController.Instance.currentLevel == MainGameController.Instance.maxLevel)
        {
	        MainGameController.Instance.LoadMainMenu();
        }
        else
        {
            MainGameController.Instance.LoadMap();
        }
        Debug.Log("com start " + MainGameController.Instance.maxLevel + " " + MainGameController.Instance.maxChapter);
		}
    }
}
