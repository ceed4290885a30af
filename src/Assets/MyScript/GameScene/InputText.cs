using UnityEngine;
using UnityEngine.UI;

public class InputText : MonoBehaviour
{
    GameManager gameManager;

    public Text text;

    private void Start()
    {
        gameManager = GameObject.FindObjectOfType<GameManager>();
    }

    private void Update()
    {
        // int.Parse throws on empty or non-numeric text; destroying this object makes the start
        // happen once.
        if (Input.GetKeyDown(KeyCode.Return) && int.Parse(text.text) <= 100 && int.Parse(text.text) >= 20)
        {
            //Return키(ENTER키)를 누르면서 텍스트 int값이 20보다 높거나 같을때, 100보다 낮거나 같을때
            //글자 수를 입력하는 필드가 사라짐
            //게임시작, gameManager.remainBlockCount = 위에서 입력한 값, 위의 글자 수 값만큼 블록이 제거됨
            gameManager.remainBlockCount = int.Parse(text.text);
            gameManager.start = true;
            Destroy(gameObject);
        }
    }
}
