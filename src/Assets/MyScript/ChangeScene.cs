using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeScene : MonoBehaviour
{
        public void OnButton(Button button)
        {
                // Buttons are told apart by GameObject name, so a renamed button stops loading any
                // scene.
                switch (button.name)
                {
                        case "StartButton": //메인화면에서 게임 시작 버튼
                        case "ReStart": //게임 실패, 클리어 화면에서 재시작 버튼
                                SceneManager.LoadScene("GameScene"); //게임 씬으로 이동
                                break;
                        case "MainMenu": //게임 실패, 클리어 화면에서 게임 메인씬으로 가는 버튼
                                SceneManager.LoadScene("TitleScene"); //게임 시작화면으로 이동
                                break;
                }

        }
}
