using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject block;
    public GameObject clearMenu;
    public GameObject failMenu;
    public ParticleSystem keyParticle;
    public ParticleSystem blockParticle;

    /// <summary>
    /// The index order matches the keys D, F, J, K in Update, and a key succeeds only if the bottom
    /// block's material color equals that entry.
    /// </summary>
    Color[] colors = new[] { new Color(1f, 0f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 0f) };
    List<GameObject> blocks = new List<GameObject>();

    private Text remainBlockText, timeText, misText, maxComboText, takeTimeText, comboText;
    public bool start, misPress;
    public float timer, second;
    public int remainBlockCount, comboCount, maxCombo;


    void Start()
    {
        //텍스트 컴포넌트 가져오기
        remainBlockText = GameObject.Find("RemainBlock").GetComponent<Text>();
        timeText = GameObject.Find("Time").GetComponent<Text>();
        misText = GameObject.Find("Miss").GetComponent<Text>();
        comboText = GameObject.Find("Combo").GetComponent<Text>();

        //Cube 6개 생성 및 리스트에 추가
        for (int i = 0; i < 6; i++)
        {
            // block is reassigned to each new clone, so the next clone copies the previous one and
            // the field ends holding the last clone, which AddBlock clones from.
            block = Instantiate(block, new Vector2(0, -5), Quaternion.identity);
            block.GetComponent<Renderer>().material.color = colors[Random.Range(0, 4)];
            blocks.Add(block);
        }

        //Cube 6개의 위치 변경
        GameObject prev = blocks[0];
        // prev starts as blocks[0], so every cube lands 2 above the one before it: all spawn at y
        // -5 and end at y -3, -1, 1, 3, 5, 7.
        foreach (var cube in blocks)
        {
            Vector2 _prev = prev.transform.position;
            cube.transform.position = new Vector2(_prev.x, _prev.y + 2);
            prev = cube;
        }
    }

    void Update()
    {
        if (start) //게임을 시작했을때 실행
        {
            //D키를 눌렀을때 
            if (Input.GetKeyDown(KeyCode.D) && !misPress)
            {
                // The key effect plays on every accepted press, right or wrong.
                AddParticle(new Color32(242, 142, 142, 255), new Vector2(-7.5f, -3.8f));
                if (blocks[0].GetComponent<Renderer>().material.color == colors[0])
                {
                    //가장 아래의 색상구의 색깔이 빨간색이면
                    comboCount += 1; //콤보 +1
                    RemoveBlock(colors[0]); //가장 아래의 색깔의 블록을 삭제
                    // Adding one block per removed block keeps the list at six, so blocks[0] and
                    // blocks[2] always exist.
                    AddBlock(); //삭제한 갯수만큼 다시 색상블록을 채움
                }
                else
                {
                    //다른색상구의 색깔이면 입력 실수 상태로 전환
                    misPress = true;
                }
            }
            //F키를 눌렀을때
            if (Input.GetKeyDown(KeyCode.F) && !misPress)
            {
                AddParticle(new Color32(140, 245, 135, 255), new Vector2(-4.8f, -3.8f));
                if (blocks[0].GetComponent<Renderer>().material.color == colors[1])
                {
                    comboCount += 1;
                    RemoveBlock(colors[1]);
                    AddBlock();
                }
                else
                {
                    // While misPress is true, every key is ignored until MisPress clears it.
                    misPress = true;
                }
            }
            //J키를 눌렀을때
            if (Input.GetKeyDown(KeyCode.J) && !misPress)
            {
                AddParticle(new Color32(83, 159, 255, 255), new Vector2(4.8f, -3.8f));
                if (blocks[0].GetComponent<Renderer>().material.color == colors[2])
                {
                    comboCount += 1;
                    RemoveBlock(colors[2]);
                    AddBlock();
                }
                else
                {
                    misPress = true;
                }
            }
            //K키를 눌렀을때
            if (Input.GetKeyDown(KeyCode.K) && !misPress)
            {
                AddParticle(new Color32(255, 245, 84, 255), new Vector2(7.8f, -3.8f));
                if (blocks[0].GetComponent<Renderer>().material.color == colors[3])
                {
                    comboCount += 1;
                    RemoveBlock(colors[3]);
                    AddBlock();
                }
                else
                {
                    misPress = true;
                }
            }

            SetText(); //게임 중 텍스트 설정
            MisPress(); //입력 실수 (3초 동안 입력 불가)
            ComboSystem(); //콤보
            //남은 블록을 모두 제거했다면 게임 종료 후 클리어 화면 출력
            if (remainBlockCount <= 0)
            {
                start = false;
                clearMenu.SetActive(true);
                //클리어 텍스트들에 맞게 리소스 가져와서 출력
                maxComboText = GameObject.Find("MaxCombo").GetComponent<Text>();
                takeTimeText = GameObject.Find("TakeTime").GetComponent<Text>();
                // The "0" placeholder becomes the number and the rest is literal; a second of 23.6
                // prints as "걸린 시간 : 24초".
                maxComboText.text = maxCombo.ToString("최대 콤보 : 0");
                takeTimeText.text = second.ToString("걸린 시간 : 0초");
            }
            //제한시간(50초)을 넘어서면 실패 화면 출력
            if (second >= 50)
            {
                failMenu.SetActive(true);
                start = false;
            }
        }
    }

    //입력 실수 시
    void MisPress()
    {
        if (misPress) //misPress가 true라면
        {
            comboCount = 0; //콤보를 0으로 초기화
            comboText.color = new Color32(90, 165, 255, 255); //콤보 텍스트의 색을 초기화
            timer += Time.deltaTime; //타이머를 실행
            // Example: timer 0.4 shows 3 and timer 2.1 shows 1.
            misText.text = Mathf.Ceil(3 - timer).ToString(); //남은 시간(3초)을 올림처리해서 텍스트 출력
            if (timer >= 3) //타이머가 3 이상
            {
                misPress = false; //misPress = false
                timer = 0; //타이머는 0 으로 초기화
            }
        }
        else
        {
            misText.text = ""; //MisText를 비우기
        }
    }

    //입력했을때 이팩트 생성하는 함수
    void AddParticle(Color32 color, Vector2 pos)
    {
        keyParticle.startColor = color;
        Instantiate(keyParticle, pos, Quaternion.identity);
    }

    //Cube 생성하는 함수
    void AddBlock()
    {
        // The spawn position is temporary; UpdateBlockPosition places every block right after.
        block = Instantiate(block, new Vector2(0, blocks[2].transform.position.y + 2), Quaternion.identity);
        block.GetComponent<Renderer>().material.color = colors[Random.Range(0, 4)];
        blocks.Add(block);
        UpdateBlockPosition();
    }

    //Cube 삭제하는 함수
    void RemoveBlock(Color color)
    {
        remainBlockCount--;
        blockParticle.startColor = color;
        // blockParticle now points at the clone, so later clones copy it.
        blockParticle = Instantiate(blockParticle, new Vector2(0, -3), Quaternion.identity);
        Destroy(blocks[0]);
        blocks.RemoveAt(0);
    }

    //Cube의 위치를 변경하는 함수(Cube 삭제, 추가함수에서 실행함)
    //Cube의 위치를 변경하지 않으면 삭제 했을때 Cube의 위치가 한칸씩 밀려서 생김
   void UpdateBlockPosition()
    {
        GameObject prev = blocks[0];
        // The bottom block is reset to -5 and then moved by the loop to -3, giving the same rows
        // as Start.
        blocks[0].transform.position = new Vector2(0, -5);
        foreach (var cube in blocks)
        {
            Vector2 _prev = prev.transform.position;
            cube.transform.position = new Vector2(_prev.x, _prev.y + 2);
            prev = cube;
        }
    }

    //텍스트를 설정하는 함수
    void SetText()
    {
        second += Time.deltaTime;
        remainBlockText.text = remainBlockCount.ToString("남은 블록 : 0");
        timeText.text = string.Format("남은 시간 : {0:0.0}", 50 - second);
        // A combo of 1 matches neither branch and keeps the empty text set at 0, so the count
        // appears only from 2.
        if (comboCount <= 0)
        {
            comboText.text = "";
        }
        if (comboCount >= 2)
        {
            comboText.text = comboCount.ToString("0");
        }
    }

    //콤보 시스템
    void ComboSystem()
    {
        // Thresholds are checked from highest down; below 10 the color stays as MisPress reset it.
        if (comboCount >= 50) //콤보가 50 이상일때
        {
            comboText.color = new Color32(165, 0, 255, 255);
        }
        else if (comboCount >= 40) //콤보가 40 이상일때
        {
            comboText.color = new Color32(255, 0, 20, 255);
        }
        else if (comboCount >= 20) //콤보가 20 이상 일때
        {
            comboText.color = new Color32(155, 0, 255, 255);
        }
        else if (comboCount >= 10) //콤보가 10 이상일때
        {
            comboText.color = new Color32(20, 0, 255, 255);
        }
        if (comboCount > maxCombo) //콤보가 maxCombo보다 높을경우
        {
            maxCombo = comboCount; //maxCombo = comboCount
        }
    }
}
