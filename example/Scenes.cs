using UnityEngine.SceneManagement;

/// <summary>The game's scenes, by the names the code loads them with.</summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.RegisterScene("Start", StartScene.Build);
        SceneManager.RegisterScene("Title", TitleScene.Build);
        SceneManager.RegisterScene("Game", GameScene.Build);
        SceneManager.RegisterScene("DialogueCheck", DialogueCheckScene.Build);
    }
}
