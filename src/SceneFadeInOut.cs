using UnityEngine;

public class SceneFadeInOut : MonoBehaviour
{
	public float fadeSpeed = 2f;
	public bool sceneStarting = true;
	// 1 is black; nothing draws it
	public float alpha = 1;

	void Update()
	{
		if(sceneStarting)
		{
			StartScene();
		}
	}

	void StartScene()
	{
		alpha = Mathf.Lerp(alpha, 0, fadeSpeed * Time.deltaTime);
		if(alpha <= 0.05f)
		{
			alpha = 0;
			sceneStarting = false;
			// The level's run starts once it is in view
			if(Application.loadedLevelName == "Level")
			{
				GlobalVariables.gameStarted = true;
				GlobalVariables.gamePaused = false;
				GlobalVariables.speed = 10;
			}
		}
	}

	/// <summary>
	/// Fades out, then loads the level, or the scene given. Called every frame until the scene
	/// changes; it ends any fade-in.
	/// </summary>
	public void EndScene(string level = "Level")
	{
		sceneStarting = false;
		alpha = Mathf.Lerp(alpha, 1, fadeSpeed * Time.deltaTime);
		if(alpha >= 0.95f)
		{
			Application.LoadLevel(level);
		}
	}
}
