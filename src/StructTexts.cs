/*
 * Holds the game's display text as string fields, each message stored twice with a _KR and an _ENG
 * suffix, and fills them all in one constructor. Many values carry Unity rich-text size and color
 * tags, which only take effect on a text component with rich text enabled. The two variants of a
 * message can carry different tags or sizes, so the same slot may render at a different size
 * depending on which field a caller reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Value type with public mutable fields: assigning a StructTexts copies every string reference,
/// and writing to a field of one copy leaves the other copies unchanged.
/// </summary>
public struct StructTexts
{

    /// <summary>
    /// Heading for language selection, both variants at size 55.
    /// </summary>
    public string language_KR;
    public string language_ENG;
    /// <summary>
    /// Two-line message pairs, text1 then text2 for each language, all at size 55.
    /// </summary>
    public string Ed_text1_KR;
    public string Ed_text2_KR;
    public string Ed_text1_ENG;
    public string Ed_text2_ENG;
    /// <summary>
    /// The Korean pair sets explicit sizes of 45 and 37, while the English pair assigned below has
    /// no size tag and so renders at the text component's own size.
    /// </summary>
    public string chS_text1_KR;
    public string chS_text2_KR;
    public string chS_text1_ENG;
    public string chS_text2_ENG;
    /// <summary>
    /// Four titles numbered 1 to 4, all wrapped at size 75; the numbering lines up with the
    /// lowercase ch fields that follow.
    /// </summary>
    public string CH1_KR;
    public string CH2_KR;
    public string CH3_KR;
    public string CH4_KR;
    public string CH1_ENG;
    public string CH2_ENG;
    public string CH3_ENG;
    public string CH4_ENG;
    /// <summary>
    /// The lowercase ch fields follow a number_number_letter pattern with an uneven shape: for 1 to
    /// 3, both _1 and _2 have a and b lines, but 4_1 has only a and 4_2 runs from a to c. Code that
    /// builds these names by pattern must allow for that.
    /// </summary>
    public string ch1_1_a_KR;
    public string ch1_1_b_KR;
    public string ch1_2_a_KR;
    public string ch1_2_b_KR;
    public string ch2_1_a_KR;
    public string ch2_1_b_KR;
    public string ch2_2_a_KR;
    public string ch2_2_b_KR;
    public string ch3_1_a_KR;
    public string ch3_1_b_KR;
    public string ch3_2_a_KR;
    public string ch3_2_b_KR;
    public string ch4_1_a_KR;
    public string ch4_2_a_KR;
    public string ch4_2_b_KR;
    public string ch4_2_c_KR;
    /// <summary>
    /// English mirror of the same eleven-per-language layout, but with its own sizes (for example
    /// 50 here against 55 for the Korean 2_1 pair, and 60 against 56 and 58 for the 4 lines).
    /// </summary>
    public string ch1_1_a_ENG;
    public string ch1_1_b_ENG;
    public string ch1_2_a_ENG;
    public string ch1_2_b_ENG;
    public string ch2_1_a_ENG;
    public string ch2_1_b_ENG;
    public string ch2_2_a_ENG;
    public string ch2_2_b_ENG;
    public string ch3_1_a_ENG;
    public string ch3_1_b_ENG;
    public string ch3_2_a_ENG;
    public string ch3_2_b_ENG;
    public string ch4_1_a_ENG;
    public string ch4_2_a_ENG;
    public string ch4_2_b_ENG;
    public string ch4_2_c_ENG;
    /// <summary>
    /// Confirmation prompts and button labels with no rich-text tags, so they take the dialog text
    /// component's own style. There is one positive and one negative label per language, not one
    /// per question.
    /// </summary>
    public string goMain_text_ask_KR;
    public string exit_text_ask_KR;
    public string reset_text_ask_KR;
    public string positive_KR;
    public string negative_KR;
    public string goMain_text_ask_ENG;
    public string exit_text_ask_ENG;
    public string reset_text_ask_ENG;
    public string positive_ENG;
    public string negative_ENG;

    /// <summary>
    /// Colored with an eight-digit #RRGGBBAA tag and no size tag.
    /// </summary>
    public string continueText_KR;
    public string continueText_ENG;

    /// <summary>
    /// Six lines per language for the first tutorial: two story lines, three step lines and one
    /// summary. Each is size 23 inside a white outer color, with nested color tags for highlighted
    /// words; nested tags must close in reverse order of opening.
    /// </summary>
    public string tut1_story1tText_KR;
    public string tut1_story2tText_KR;
    public string tut1_t1Text_KR;
    public string tut1_t2Text_KR;
    public string tut1_t3Text_KR;
    public string tut1_tutOverall_KR;

    public string tut1_story1tText_ENG;
    public string tut1_story2tText_ENG;
    public string tut1_t1Text_ENG;
    public string tut1_t2Text_ENG;
    public string tut1_t3Text_ENG;
    public string tut1_tutOverall_ENG;

    /// <summary>
    /// The second tutorial has a single story line, unlike the first tutorial's two, so the field
    /// sets are not interchangeable.
    /// </summary>
    public string tut2_story1tText_KR;
    public string tut2_t1Text_KR;
    public string tut2_t2Text_KR;
    public string tut2_t3Text_KR;
    public string tut2_tutOverall_KR;

    public string tut2_story1tText_ENG;
    public string tut2_t1Text_ENG;
    public string tut2_t2Text_ENG;
    public string tut2_t3Text_ENG;
    public string tut2_tutOverall_ENG;

    /// <summary>
    /// Extra tutorial hints. The guide text is size 23 and the rollback text is size 20; the
    /// observation-mode sizes are listed where they are assigned.
    /// </summary>
    public string tutGuid_text_KR;
    public string tutGuid_text_ENG;
    public string tutBack_text_KR;
    public string tutBack_text_ENG;
    public string tutObserv_initText_KR;
    public string tutObserv_endText_KR;
    public string tutObserv_initText_ENG;
    public string tutObserv_endText_ENG;

    /// <summary>
    /// Plain lines with no tags, for 2, 3, 4 and navi only; there is no intro_ch1 field.
    /// </summary>
    public string intro_ch2_KR;
    public string intro_ch3_KR;
    public string intro_ch4_KR;
    public string intro_navi_KR;
    public string intro_ch2_ENG;
    public string intro_ch3_ENG;
    public string intro_ch4_ENG;
    public string intro_navi_ENG;

    /// <summary>
    /// A struct constructor has to assign every field before it returns (required before C# 11), so
    /// any field added above needs a line here. Writing new StructTexts() without an argument skips
    /// this body and leaves every string null.
    /// </summary>
    public StructTexts(bool param)
    {
        language_KR = "<size=55>언어선택</size>";
        language_ENG = "<size=55>Language</size>";
        Ed_text1_KR = "<size=55>여기는 또 어디지</size>";
        Ed_text2_KR = "<size=55>제발 여기서 탈출하고 싶어..</size>";
        Ed_text1_ENG = "<size=55>Where am I ?</size>";
        Ed_text2_ENG = "<size=55>I want to get out of here..</size>";
        chS_text1_KR = "<size=45>끝난줄 알았지?! 지금부터 시작이야!</size>";
        chS_text2_KR = "<size=37>여기부터는 스페셜 스테이지야! 더 어렵고 더 많은 끈기를 요구하지. 행운을 빌어!</size>";
        // Unlike the Korean lines above, these two have no size tag.
        chS_text1_ENG = "You thought it was over, didn't you? From now on, it is the start!";
        chS_text2_ENG = "From here it's a special stage! Demanding more and more persistence. Good luck!";
        CH1_KR = "<size=75>동굴속으로</size>";
        CH2_KR = "<size=75>숲을 지나서</size>";
        CH3_KR = "<size=75>다과회</size>";
        CH4_KR = "<size=75>여왕의 궁전에서</size>";
        CH1_ENG = "<size=75>Tumble down Cave</size>";
        CH2_ENG = "<size=75>Adventure through Forest</size>";
        CH3_ENG = "<size=75>At the Tea Party</size>";
        CH4_ENG = "<size=75>At the Queen's Palace</size>";
        ch1_1_a_KR = "<size=60>여기는 어디지?</size>";
        ch1_1_b_KR = "<size=60>동굴같아 보이는데...</size>";
        ch1_2_a_KR = "<size=60>여기는 어디지?</size>";
        ch1_2_b_KR = "<size=60>나는 왜 여기에 있는 거지?</size>";
        ch2_1_a_KR = "<size=55>마침내 동굴에서 탈출했어!</size>";
        ch2_1_b_KR = "<size=55>이제.. 이 숲을 지나가야 하네</size>";
        ch2_2_a_KR = "<size=57>너무 더워</size>";
        ch2_2_b_KR = "<size=57>얼마나 더 이 숲을 지나야 하는 걸까..</size>";
        ch3_1_a_KR = "<size=57>여긴 도대체 어디지? 다과회?</size>";
        ch3_1_b_KR = "<size=57>차 한잔 해도 될까요?</size>";
        ch3_2_a_KR = "<size=55>이 다과회는 뭔가 이상해..</size>";
        ch3_2_b_KR = "<size=55>여기서 빠져나가야 해</size>";
        ch4_1_a_KR = "<size=56>여왕의 카드병정으로부터 도망쳐야해!</size>";
        ch4_2_a_KR = "<size=58>여기는 궁전이었구나</size>";
        ch4_2_b_KR = "<size=58>정말 소름끼치는 곳이야</size>";
        ch4_2_c_KR = "<size=58>도망쳐야해!</size>";
        ch1_1_a_ENG = "<size=60>Where am I?</size>";
        ch1_1_b_ENG = "<size=60>It looks like a cave...</size>";
        ch1_2_a_ENG = "<size=60>Where am I?</size>";
        ch1_2_b_ENG = "<size=60>Why am i here?</size>";
        ch2_1_a_ENG = "<size=50>Finally, I escaped from the cave!</size>";
        ch2_1_b_ENG = "<size=50>But, from now on, I must pass this forest.</size>";
        ch2_2_a_ENG = "<size=57>It's too hot</size>";
        ch2_2_b_ENG = "<size=57>How far should i cross this forest..</size>";
        ch3_1_a_ENG = "<size=57>What is this place? A tea party?</size>";
        ch3_1_b_ENG = "<size=57>Can I drink some tea?</size>";
        ch3_2_a_ENG = "<size=54>The tea-party is somewhat strange..</size>";
        ch3_2_b_ENG = "<size=54>I should get out of here ASAP</size>";
        ch4_1_a_ENG = "<size=60>I have to run away from the Queen's card soldier!</size>";
        ch4_2_a_ENG = "<size=60>It seems like the palace</size>";
        ch4_2_b_ENG = "<size=60>It's weird and scary</size>";
        ch4_2_c_ENG = "<size=60>Let's run away!</size>";
        goMain_text_ask_KR = "스테이지를 나가시겠습니까?";
        exit_text_ask_KR = "게임을 종료하시겠습니까?";
        reset_text_ask_KR = "모든 레벨 진행 상태를 초기화 하시겠습니까?";
        positive_KR = "예";
        negative_KR = "취소";
        goMain_text_ask_ENG = "Are you sure you want to quit stage?";
        exit_text_ask_ENG = "Are you sure you want to quit Alice in cube?";
        reset_text_ask_ENG =  "Are you sure? This will delete all your level unlock progress.";
        positive_ENG = "Yes";
        negative_ENG = "Cancel";

        continueText_KR = "<color=#BA3737FF>탭해서 계속</color>";
        continueText_ENG = "<color=#BA3737FF>Tap to continue</color>";

        tut1_story1tText_KR = "<size=23><color=#FFFFFFFF>이봐! 앨리스가 이상한 곳에 떨어진것 같은데 </color></size>";
        tut1_story2tText_KR = "<size=23><color=#FFFFFFFF>큐브를 돌려서 앨리스가 빠져나올 수 있게 도와줄 수 있겠군 </color></size>";
        tut1_t1Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>왼쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>오른쪽</color>으로 돌릴 수 있어 </color></size>";
        tut1_t2Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>오른쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>왼쪽</color>으로 돌릴 수 있어 </color></size>";
        tut1_t3Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>왼쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>아래쪽</color>으로 돌릴 수 있어 </color></size>";
        tut1_tutOverall_KR = "<size=23><color=#FFFFFFFF><color=#FF3E92FF>왼쪽</color>이나 <color=#FF3E92FF>오른쪽</color> 면을 잡으면 <color=#FF3E92FF>상, 하, 좌, 우</color> 의 네 방향으로 넘겨서 돌릴 수 있지 </color></size>";

        tut1_story1tText_ENG = "<size=23><color=#FFFFFFFF>Hey! Looks like Alice fell in a strange place </color></size>";
        tut1_story2tText_ENG = "<size=23><color=#FFFFFFFF>Turn the cube to help Alice get out! </color></size>";
        tut1_t1Text_ENG = "<size=23><color=#FFFFFFFF>Drag <color=#FF3E92FF>the Left side </color>of the cube <color=#FF3E92FF>to turn to the Right</color></color></size>";
        tut1_t2Text_ENG = "<size=23><color=#FFFFFFFF>Drag <color=#FF3E92FF>the Right side </color>of the cube <color=#FF3E92FF>to turn to the Left</color></color></size>";
        tut1_t3Text_ENG = "<size=23><color=#FFFFFFFF>Drag <color=#FF3E92FF>the Left side </color>of the cube <color=#FF3E92FF>to turn to the bottom</color></color></size>";
        tut1_tutOverall_ENG = "<size=23><color=#FFFFFFFF>Tap a single face of the cube to select, then drag it to rotate 90˚ <color=#FF3E92FF>horizontally</color> or <color=#FF3E92FF>vertically</color></color></size>";

        tut2_story1tText_KR = "<size=23><color=#FFFFFFFF>이번엔 조금 다른 방법으로 돌려볼까 </color></size>";
        tut2_t1Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>위쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>오른쪽 대각선 위</color>로 돌릴 수 있어 </color></size>";
        tut2_t2Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>위쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>왼쪽 대각선 아래</color>로 돌릴 수 있어 </color></size>";
        tut2_t3Text_KR = "<size=23><color=#FFFFFFFF>큐브의 <color=#FF3E92FF>위쪽 면</color>을 터치한 상태로 <color=#FF3E92FF>오른쪽 대각선 아래</color>로 돌릴 수 있어 </color></size>";
        tut2_tutOverall_KR = "<size=23><color=#FFFFFFFF><color=#FF3E92FF>위쪽</color> 면을 잡으면 <color=#FF3E92FF>대각선</color> 의 네 방향으로 넘겨서 돌릴 수 있지 </color></size>";

        tut2_story1tText_ENG = "<size=23><color=#FFFFFFFF>Shall we turn it around a little differently this time? </color></size>";
        tut2_t1Text_ENG = "<size=23><color=#FFFFFFFF>Touch <color=#FF3E92FF>the top </color>of a cube <color=#FF3E92FF>to turn to the top right</color></color></size>";
        tut2_t2Text_ENG = "<size=23><color=#FFFFFFFF>Touch <color=#FF3E92FF>the top </color>of a cube <color=#FF3E92FF>to turn to the bottom left</color></color></size>";
        tut2_t3Text_ENG = "<size=23><color=#FFFFFFFF>Touch <color=#FF3E92FF>the top </color>of a cube <color=#FF3E92FF>to turn to the bottom right</color></color></size>";
        tut2_tutOverall_ENG = "<size=23><color=#FFFFFFFF>Tap a single face of the cube to select, then drag it to rotate 90˚ <color=#FF3E92FF>diagonally</color></color></size>";

        // This group uses the six-digit #ffffff color form, while most others use eight digits
        // with alpha; Unity rich text accepts both.
        tutGuid_text_KR = "<size=23><color=#ffffff>터치를 유지하고 있으면 떨어질 곳이 흰색으로 표시됩니다. 떨어질 곳이 안전한 발판이라면 <color=#00E327FF>초록색</color> 경로가, 그렇지 않으면 <color=#FF0000FF>빨간색</color> 경로가 표시됩니다.</color></size>";
        tutGuid_text_ENG = "<size=23><color=#ffffff>If you keep holding the touch, the destination point is marked in white. If it is a safe foothold, the path will turn <color=#00E327FF>green</color>, Otherwise, the path will turn <color=#FF0000FF>red</color>.</color></size>";

        tutBack_text_KR = "<size=20><color=#ffffff>이것은 <color=#FF4040FF>롤백 버튼</color> 입니다. 큐브를 돌리기 바로 전으로 돌아갑니다.</color></size>";
        tutBack_text_ENG = "<size=20><color=#ffffff>This is the <color=#FF4040FF>Rollback</color> button. It’ll return to the right before turning the cube.</color></size>";

        // The Korean intro text is size 40, while its English counterpart is size 50.
        tutObserv_initText_KR = "<size=40><color=#ffffff>이것은 <color=#FF4040FF>관찰모드</color> 입니다.       터치해 보세요!</color></size>";
        tutObserv_endText_KR = "<size=50><color=#ffffff>큐브를 <color=#FF4040FF>자유롭게 회전하며</color> 관찰할 수 있습니다. 플레이모드로 돌아가려면 터치하세요!</color></size>";
        tutObserv_initText_ENG = "<size=50><color=#ffffff>This is the button for <color=#FF4040FF>Observation mode</color>. Try to touch it!</color></size>";
        tutObserv_endText_ENG = "<size=50><color=#ffffff>You can <color=#FF4040FF>look over the cube freely</color>. Touch again to return to play mode.</color></size>";

        intro_ch2_KR = "꽃을 밟고 그 위로 올라서라. 꽃들이 너를 아래로 데려다 줄 것이다.";
        intro_ch3_KR = "포탈을 통과하라. 눈으로는 볼 수 없는 길도 있다.";
        intro_ch4_KR = "이 발판은 절대 움직이지 않는다.";
        intro_navi_KR = "큐브를 기울인 채 붙잡아라. 그러면, 앨리스의 운명을 예견할 수 있을 것이다.";
        intro_ch2_ENG = "Step on the flowers. Then the flowers will take you down.";
        intro_ch3_ENG = "Pass through the portal. There's an invisible path.";
        intro_ch4_ENG = "This platform never moves.";
        intro_navi_ENG = "Tilt the cube and hold it. Then, you can foresee the fate of Alice.";
    }
}
