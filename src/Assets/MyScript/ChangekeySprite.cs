/*
 * Swaps a key icon's sprite while its matching key is held. Start shows currentSprite, and each
 * frame Update compares the object's name with Key_D, Key_F, Key_J and Key_K, showing nextSprite
 * when that key is pressed and currentSprite when it is released; objects with any other name
 * never change.
 */
using UnityEngine;

public class ChangekeySprite : MonoBehaviour
{

    public Sprite nextSprite; //바꾸려는 새로운 이미지
    public Sprite currentSprite; //첫 이미지
    private SpriteRenderer spriteRenderer; //스프라이트 렌더러
    private GameManager gameManager;

    private void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        spriteRenderer = GetComponent<SpriteRenderer>(); //스프라이트 렌더러 컴포넌트 가져오기
        // The icon starts unpressed whatever sprite the renderer held in the scene.
        spriteRenderer.sprite = currentSprite; //첫 이미지 설정
    }

    void Update()
    {
        //누르는 키에 알맞게 키보드 아이콘도 변경(D, F, J, K 키)
        if (gameObject.name == "Key_D")
        {
            // GetKeyDown and GetKeyUp are true only on the frame the key changes, so the pressed
            // sprite stays until release.
            if (Input.GetKeyDown(KeyCode.D))
            {
                spriteRenderer.sprite = nextSprite;
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                spriteRenderer.sprite = currentSprite;
            }
        }
        if (gameObject.name == "Key_F")
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                spriteRenderer.sprite = nextSprite;
            }
            if (Input.GetKeyUp(KeyCode.F))
            {
                spriteRenderer.sprite = currentSprite;
            }
        }
        if (gameObject.name == "Key_J")
        {
            if (Input.GetKeyDown(KeyCode.J))
            {
                spriteRenderer.sprite = nextSprite;
            }
            if (Input.GetKeyUp(KeyCode.J))
            {
                spriteRenderer.sprite = currentSprite;
            }
        }
        if (gameObject.name == "Key_K")
        {
            if (Input.GetKeyDown(KeyCode.K))
            {
                spriteRenderer.sprite = nextSprite;
            }
            if (Input.GetKeyUp(KeyCode.K))
            {
                spriteRenderer.sprite = currentSprite;
            } 
        }
    }
}
