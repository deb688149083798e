using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

public partial class GoodEndingScene1Script : MonoBehaviour
{
  public virtual System.Collections.IEnumerator SetCreditRollText()
  {
    // Four newlines go between sections. Each section header and name also starts with its own
    // "\n", which adds to the gap.
    string lineBreak = "\n\n\n\n";
    // Camera and text are placed at fixed world coordinates. The boss scenes also use y around
    // 380, so these values have to stay matched with the scene positions.
    GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(7.2f, 380f, -30.87f);
    // The text starts at y = 366, below the 380 camera height, and moves upward from there.
    scrollingText.transform.position = scrollingText.transform.position = new Vector3(17, scrollingText.transform.position.y, scrollingText.transform.position.z);
    scrollingText.transform.position = scrollingText.transform.position = new Vector3(scrollingText.transform.position.x, 366, scrollingText.transform.position.z);
    scrollingText.transform.localScale = scrollingText.transform.localScale = new Vector3(0.22f, scrollingText.transform.localScale.y, scrollingText.transform.localScale.z);
    scrollingText.transform.localScale = scrollingText.transform.localScale = new Vector3(scrollingText.transform.localScale.x, 0.22f, scrollingText.transform.localScale.z);
    scrollingText.transform.localScale = scrollingText.transform.localScale = new Vector3(scrollingText.transform.localScale.x, scrollingText.transform.localScale.y, 0.22f);
    StartCoroutine(this.FadeIn());
    yield return new WaitForSeconds(2f);
    (scrollingText.GetComponent(typeof(TextMesh)) as TextMesh).GetComponent<Renderer>().enabled = true;
    creditText = "Sydney Hunter & the Curse";
    creditText += "\nof the Mayan Staff";
    creditText += lineBreak;
    creditText += "\nPRODUCER\n";
    creditText += "\nPierre Lavallee";
    creditText += lineBreak;
    creditText += "\nASSISTANT PRODUCER\n";
    creditText += "\nDan Whitmore";
    creditText += lineBreak;
    creditText += "\nSTORY\n";
    creditText += "\nMark Halden";
    creditText += "\nDan Whitmore";
    creditText += "\nPierre Lavallee";
    creditText += lineBreak;
    creditText += "\nPROGRAMMER\n";
    creditText += "\nDan Whitmore";
    creditText += lineBreak;
    creditText += "\nMUSIC & SFX\n";
    creditText += "\nTom Brightwater";
    creditText += lineBreak;
    creditText += "\nART & ANIMATION\n";
    creditText += "\nLeo Garrow";
    creditText += lineBreak;
    creditText += "\nADDITIONAL ART & ANIMATION\n";
    creditText += "\nDan Whitmore";
    creditText += "\nPierre Lavallee";
    creditText += "\nPixelmoth";
    creditText += "\nFrank Ostley Jr.";
    creditText += lineBreak;
    creditText += "\nCHARACTER & ENEMY DESIGN\n";
    creditText += "\nPierre Lavallee";
    creditText += "\nDan Whitmore";
    creditText += "\nMark Halden";
    creditText += "\nRemy Lavallee";
    creditText += "\nKyle Whitmore";
    creditText += lineBreak;
    creditText += "\nLEVEL DESIGN\n";
    creditText += "\nPierre Lavallee";
    creditText += "\nDan Whitmore";
    creditText += lineBreak;

    creditText += "\nSHRINES OF PERIL STAFF\n";
    creditText += "\nPRODUCER\n";
    creditText += "\nPierre Lavallee";
    creditText += lineBreak;
    creditText += "\nIntellivision Coding & Music\n";
    creditText += "\nVictor Almeda";
    creditText += lineBreak;
    creditText += "\nCoin-op Mini Game Coding\n";
    creditText += "\nDan Whitmore";
    creditText += lineBreak;
    creditText += "\nGraphics\n";
    creditText += "\nLeo Garrow";
    creditText += lineBreak;
    
    // This line has no leading newline, so it joins directly onto the spacing before it and sits
    // on the same line as the "PLAY TESTERS" header that follows.
    creditText += "CURSE OF THE MAYAN";
    creditText += "\nPLAY TESTERS\n";
    creditText += "\nMark Halden";
    creditText += "\nPierre Lavallee";
    creditText += "\nDan Whitmore";
    creditText += "\nNate Belcourt";
    creditText += "\nRemy Lavallee";
    creditText += "\nKyle Whitmore";
    creditText += "\nGlen Parrish";
    creditText += "\nSteve Conti";
    creditText += "\nLinda Whitmore";
    creditText += "\nPaul Whitmore";
    creditText += "\nGreg Novak";
    creditText += "\nEric Dunmore";
    creditText += "\nSam Ferland";
    creditText += "\nNadia R.";
    creditText += "\nRay Calder";
    creditText += "\nOwen Stroud";
    creditText += "\nJulia Penn";
    creditText += "\nIan Harlow";
    creditText += lineBreak;
    
    creditText += "\nBOX ART\n";
    creditText += "\nCarl Venner";
    creditText += "\nHugo Ramires";
    creditText += lineBreak;

    creditText += "\nMARKETING\n";
    creditText += "\nMark Halden";
    creditText += lineBreak;

    creditText += "\nTOOLS USED\n";
    creditText += "\nUnity";
    creditText += "\nTiled";
    creditText += "\nInControl";
    creditText += "\nPixel Studio";
    creditText += "\nGraphics Gale";
    creditText += lineBreak;

    creditText += "\nSPECIAL THANKS:\n";
    creditText += "\nAll Our Family & Friends";
    creditText += "\nRalph Baer";
    creditText += "\nNintendo";
    creditText += "\nShigeru Miyamoto";
    creditText += "\nSean Velasco & Yacht Club";
    creditText += "\nEdmund McMillen";
    creditText += "\nTommy Referenes";
    creditText += "\nHappy Console Gamer";
    creditText += "\nWes Tanner";
    creditText += "\nRIT Magic Center";
    creditText += "\nROC Game Dev Group";
    creditText += "\nGame On Expo";
    creditText += lineBreak;

    creditText += "\n(C) 2019\nNORTHWIND STUDIOS INC.\n(Montreal, Canada)";
    creditText += "\n\nBLUEHARBOR STUDIO LLC.\n(Phoenix, AZ USA)";
    creditText += lineBreak;

    creditText += "\nThank you for playing!";
    // Trailing blank lines let the last message scroll fully into view before the loop stops at y
    // = 615.
    creditText += lineBreak;
    creditText += lineBreak;
    (scrollingText.GetComponent(typeof(TextMesh)) as TextMesh).text = creditText;
    // The boss scenes run on their own coroutine chain while the credits keep scrolling, so their
    // timings are independent of the scroll loop below.
    StartCoroutine(this.StartBoss1BKGSeq());
    // Scrolls 0.145 units every 0.035 s, about 4.1 units per second, until the text's y passes
    // 615. Starting from 366 that is roughly 249 units, some 1,720 steps or about 60 seconds, plus
    // the 2 s wait before the text appears.
    while (scrollingText.transform.position.y <= 615)
    {
      scrollingText.transform.position = scrollingText.transform.position = new Vector3(scrollingText.transform.position.x, scrollingText.transform.position.y + 0.145f, scrollingText.transform.position.z);
      yield return new WaitForSeconds(0.035f);
    }
  }

  // Shorter copy of StartBoss1BKGSeq (the fuller one is in GoodEndingScene1Script.Boss1BackdropAndRepeatedCreditRoll.cs).
#if ORIGINAL_DUPLICATE
  public virtual System.Collections.IEnumerator StartBoss1BKGSeq()
  {
    StartCoroutine(this.FadeOutBoss1());
    yield return new WaitForSeconds(1.35f);
    // Moving an object to x = 999 pushes it out of the camera's view instead of disabling or
    // destroying it. The same pattern hides every finished scene.
    bossBkg1Mask.transform.position = bossBkg1Mask.transform.position = new Vector3(999, bossBkg1Mask.transform.position.y, -44);
    // This also sets the scrolling text's z to -11.11, while the loop in SetCreditRollText keeps
    // changing only its y.
    scrollingText.transform.position = scrollingText.transform.position = new Vector3(scrollingText.transform.position.x, scrollingText.transform.position.y, -11.11f);
    yield return new WaitForSeconds(2f);
    StartCoroutine(this.SmallHeartAnim());
    yield return new WaitForSeconds(1f);
    // The next scene starts 3 s after the mask was pushed off-screen and only after the heart
    // animation has begun. The heart coroutine runs on alongside it.
    StartCoroutine(this.StartBoss2BKGSeq());
  }
#endif

  public virtual System.Collections.IEnumerator SmallHeartAnim()
  {
    smallHeartSprite.GetComponent<Renderer>().enabled = true;
    int i = 0;
    // Raises the heart 0.025 per step for 41 steps, a total lift of about 1.0 unit over roughly
    // 1.2 s.
    while (i <= 40)
    {
      smallHeartSprite.transform.position = smallHeartSprite.transform.position = new Vector3(smallHeartSprite.transform.position.x, smallHeartSprite.transform.position.y + 0.025f, smallHeartSprite.transform.position.z);
      yield return new WaitForSeconds(0.03f);
      i += 1;
    }
  }

  public virtual System.Collections.IEnumerator StartBoss2BKGSeq()
  {
    yield return new WaitForSeconds(1.25f);
    bossBkg2.transform.position = new Vector3(-4.58f, 380.9f, -18.113f);
    // Alpha drops by 0.2 every 0.25 s, so a mask starting at 1 clears in about five steps (1.25
    // s). Float rounding can leave a tiny positive or negative value, which is why alpha is set to
    // exactly 0 once the loop exits.
    while (bossBkg2Mask.GetComponent<Renderer>().material.color.a > 0)
    {
      Color tempColor = bossBkg2Mask.GetComponent<Renderer>().material.color;
      tempColor.a = bossBkg2Mask.GetComponent<Renderer>().material.color.a - 0.2f;
      bossBkg2Mask.GetComponent<Renderer>().material.color = tempColor;
      yield return new WaitForSeconds(0.25f);
    }

    // Clamps alpha to exactly 0, because the loop can stop on a slightly negative value.
    Color tempColor2 = bossBkg2Mask.GetComponent<Renderer>().material.color;
    tempColor2.a = 0.0f;
    bossBkg2Mask.GetComponent<Renderer>().material.color = tempColor2;
    yield return new WaitForSeconds(1.5f);
    bossBkg2anim.Play("Bee_EndingPose");
    honeyJarSprite.GetComponent<Renderer>().enabled = true;
    yield return new WaitForSeconds(0.04f);
    // Nudges the jar 0.075 up once, 0.04 s after it is shown.
    honeyJarSprite.transform.position = honeyJarSprite.transform.position = new Vector3(honeyJarSprite.transform.position.x, honeyJarSprite.transform.position.y + 0.075f, honeyJarSprite.transform.position.z);
    yield return new WaitForSeconds(4f);
    // Fades the mask back in at the same rate. The loop can overshoot past 1, so alpha is then
    // forced back to exactly 1.
    while (bossBkg2Mask.GetComponent<Renderer>().material.color.a < 1)
    {
      Color tempColor3 = bossBkg2Mask.GetComponent<Renderer>().material.color;
      tempColor3.a = bossBkg2Mask.GetComponent<Renderer>().material.color.a + 0.2f;
      bossBkg2Mask.GetComponent<Renderer>().material.color = tempColor3;
      yield return new WaitForSeconds(0.25f);
    }

    Color tempColor4 = bossBkg2Mask.GetComponent<Renderer>().material.color;
    tempColor4.a = 1f;
    bossBkg2Mask.GetComponent<Renderer>().material.color = tempColor4;
    bossBkg2.transform.position = bossBkg2.transform.position = new Vector3(999, bossBkg2.transform.position.y, bossBkg2.transform.position.z);
    bossBkg2Mask.transform.position = bossBkg2Mask.transform.position = new Vector3(999, bossBkg2Mask.transform.position.y, bossBkg2Mask.transform.position.z);
    bossBkg2Sprite.transform.position = bossBkg2Sprite.transform.position = new Vector3(999, bossBkg2Sprite.transform.position.y, bossBkg2Sprite.transform.position.z);
    honeyJarSprite.transform.position = honeyJarSprite.transform.position = new Vector3(999, honeyJarSprite.transform.position.y, honeyJarSprite.transform.position.z);
    // Each scene starts the next one at its very end, so the scenes play strictly one after
    // another.
    StartCoroutine(this.StartBirdLadyBKGSeq());
  }

  public virtual System.Collections.IEnumerator FadeOutBoss1()
  {
    // Fades the first boss mask in over about five 0.25 s steps. It stops once alpha reaches at
    // least 1, so a mask that is already opaque never enters the loop.
    while (bossBkg1Mask.GetComponent<Renderer>().material.color.a < 1)
    {
      Color tempColor = bossBkg1Mask.GetComponent<Renderer>().material.color;
      tempColor.a = bossBkg1Mask.GetComponent<Renderer>().material.color.a + 0.2f;
      bossBkg1Mask.GetComponent<Renderer>().material.color = tempColor;
      yield return new WaitForSeconds(0.25f);
    }

    // Clamps alpha to exactly 1, because repeated +0.2 steps can overshoot.
    Color tempColor2 = bossBkg1Mask.GetComponent<Renderer>().material.color;
    tempColor2.a = 1f;
    bossBkg1Mask.GetComponent<Renderer>().material.color = tempColor2;
  }

  public virtual System.Collections.IEnumerator StartBirdLadyBKGSeq()
  {
    yield return new WaitForSeconds(2f);
    birdLadyBkg.transform.position = new Vector3(-4.58f, 380.9f, -18.113f);
    while (birdLadyBkgMask.GetComponent<Renderer>().material.color.a > 0)
    {
      Color tempColor = birdLadyBkgMask.GetComponent<Renderer>().material.color;
      tempColor.a = birdLadyBkgMask.GetComponent<Renderer>().material.color.a - 0.2f;
      birdLadyBkgMask.GetComponent<Renderer>().material.color = tempColor;
      yield return new WaitForSeconds(0.25f);
    }

    Color tempColor2 = birdLadyBkgMask.GetComponent<Renderer>().material.color;
    tempColor2.a = 0.0f;
    birdLadyBkgMask.GetComponent<Renderer>().material.color = tempColor2;
    yield return new WaitForSeconds(1.5f);
    yield return new WaitForSeconds(4f);
    while (birdLadyBkgMask.GetComponent<Renderer>().material.color.a < 1)
    {
      Color tempColor3 = birdLadyBkgMask.GetComponent<Renderer>().material.color;
      tempColor3.a = birdLadyBkgMask.GetComponent<Renderer>().material.color.a + 0.2f;
      birdLadyBkgMask.GetComponent<Renderer>().material.color = tempColor3;
      yield return new WaitForSeconds(0.25f);
    }

    Color tempColor4 = birdLadyBkgMask.GetComponent<Renderer>().material.color;
    tempColor4.a = 1f;
    birdLadyBkgMask.GetComponent<Renderer>().material.color = tempColor4;
    yield return new WaitForSeconds(1f);
    // Waits 1 s with the mask fully opaque before moving the scene away.
    birdLadyBkg.transform.position = birdLadyBkg.transform.position = new Vector3(999, birdLadyBkg.transform.position.y, birdLadyBkg.transform.position.z);
    birdLadyBkgMask.transform.position = birdLadyBkgMask.transform.position = new Vector3(999, birdLadyBkgMask.transform.position.y, birdLadyBkgMask.transform.position.z);
    StartCoroutine(this.StartBoss4BKGSeq());
  }

  public virtual System.Collections.IEnumerator StartBoss4BKGSeq()
  {
    yield return new WaitForSeconds(1.25f);
    bossBkg4.transform.position = new Vector3(-4.58f, 380.9f, -18.113f);
    int i = default(int);
    while (bossBkg4Mask.GetComponent<Renderer>().material.color.a > 0)
    {
      Color tempColor = bossBkg4Mask.GetComponent<Renderer>().material.color;
      tempColor.a = bossBkg4Mask.GetComponent<Renderer>().material.color.a - 0.2f;
      bossBkg4Mask.GetComponent<Renderer>().material.color = tempColor;
      yield return new WaitForSeconds(0.25f);
    }

    Color tempColor2 = bossBkg4Mask.GetComponent<Renderer>().material.color;
    tempColor2.a = 0.0f;
    bossBkg4Mask.GetComponent<Renderer>().material.color = tempColor2;
    yield return new WaitForSeconds(1.2f);
    bossBkg4anim.Play("Maize_Chef");
    // ThrowCorn runs alongside the pan shake and the popcorn stacking that follow.
    StartCoroutine(this.ThrowCorn());
    yield return new WaitForSeconds(2f);
    // Shakes the pan 0.12 right and back nine times (i = 0..8). Each pair nets zero, so the pan
    // ends where it started.
    for (i = 0; i <= 8; i += 1)
    {
      bossBkg4FryingPan.transform.position = bossBkg4FryingPan.transform.position = new Vector3(bossBkg4FryingPan.transform.position.x + 0.12f, bossBkg4FryingPan.transform.position.y, bossBkg4FryingPan.transform.position.z);
      yield return new WaitForSeconds(0.05f);
      bossBkg4FryingPan.transform.position = bossBkg4FryingPan.transform.position = new Vector3(bossBkg4FryingPan.transform.position.x - 0.12f, bossBkg4FryingPan.transform.position.y, bossBkg4FryingPan.transform.position.z);
      yield return new WaitForSeconds(0.05f);
    }

    float randX = default(float);
    float randY = default(float);
    for (i = 0; i <= 30; i += 1)
    {
      GameObject myPopCorn = null;
      randX = UnityEngine.Random.Range(-0.2f, 0.2f);
      randY = UnityEngine.Random.Range(-0.2f, 0.2f);
      // Each kernel is jittered by up to ±0.2 on x and y, and the stack rises by i/7 per kernel.
      // The 31 kernels (i = 0..30) reach about 4.3 units above the base at 377.09.
      myPopCorn = (GameObject)GameObject.Instantiate(popCornStackObj, new Vector3(-5.64f + randX, 377.09f + randY + (i / 7f), -20), Quaternion.identity);
      yield return new WaitForSeconds(0.02f);
    }

    yield return new WaitForSeconds(2f);
    while (bossBkg4Mask.GetComponent<Renderer>().material.color.a < 1)
    {
      Color tempColor3 = bossBkg4Mask.GetComponent<Renderer>().material.color;
      tempColor3.a = bossBkg4Mask.GetComponent<Renderer>().material.color.a + 0.2f;
      bossBkg4Mask.GetComponent<Renderer>().material.color = tempColor3;
      yield return new WaitForSeconds(0.25f);
    }

    Color tempColor4 = bossBkg4Mask.GetComponent<Renderer>().material.color;
    tempColor4.a = 1f;
    bossBkg4Mask.GetComponent<Renderer>().material.color = tempColor4;
    // Removes every instantiated kernel by tag, so the popcorn prefab must carry the
    // "PopCornStack" tag or the clones stay in the scene.
    GameObject[] tmpFb = GameObject.FindGameObjectsWithTag("PopCornStack");
    foreach (var fb in tmpFb) Destroy(fb);

    bossBkg4.transform.position = bossBkg4.transform.position = new Vector3(999, bossBkg4.transform.position.y, bossBkg4.transform.position.z);
    bossBkg4Mask.transform.position = bossBkg4Mask.transform.position = new Vector3(999, bossBkg4Mask.transform.position.y, bossBkg4Mask.transform.position.z);
    bossBkg4Sprite.transform.position = bossBkg4Sprite.transform.position = new Vector3(999, bossBkg4Sprite.transform.position.y, bossBkg4Sprite.transform.position.z);
    bossBkg4FryingPan.transform.position = bossBkg4FryingPan.transform.position = new Vector3(999, bossBkg4FryingPan.transform.position.y, bossBkg4FryingPan.transform.position.z);
    bossBkg4EarCorn.transform.position = bossBkg4EarCorn.transform.position = new Vector3(999, bossBkg4EarCorn.transform.position.y, bossBkg4EarCorn.transform.position.z);
    // Hands off to the next scene once every part of this one has been moved out of view.
    StartCoroutine(this.StartBoss5BKGSeq());
  }
}
