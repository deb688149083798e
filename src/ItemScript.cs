/// <summary>
/// Runs one collectible in the scene, with its behaviour picked mostly by InventoryIdNbr together
/// with the isWeapon and IsInventoryItem flags. Start waits briefly, builds a position-based save
/// ID for keys and diamonds, and hides anything the current profile's PlayerPrefs already mark as
/// owned or taken. After a second wait it records the resting position that Update keeps putting
/// certain items back to. OnTriggerEnter handles the player's touch: weapons and inventory items go
/// through PlayerScript, and other items go through the CheckIf methods before the object is hidden
/// or destroyed. HideThisObject is the shared way to take an item out of play while saving its map
/// state.
/// </summary>
[System.Serializable()]
public class ItemScript : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Score granted on pickup; for ids 16 and 23 it is doubled in place when the player has the
    /// lucky coin, so the field itself changes.
    /// </summary>
    public int awardPoints;
    
    /// <summary>
    /// Selects nearly every branch in this class: save prefixes in Start, position resets in
    /// Update, the CheckIf handlers, and whether a touched item is destroyed or only hidden.
    /// </summary>
    public int InventoryIdNbr;
    
    public bool IsInventoryItem;
    
    /// <summary>
    /// Guards against awarding points and effects twice in OnTriggerEnter; Start clears it after
    /// its first wait.
    /// </summary>
    public bool thisItemJustCollected;
    
    /// <summary>
    /// Suffix of the PlayerPrefs key for keys and diamonds, built in Start from a prefix plus the
    /// item's whole-number position, and passed to SetMapSaveItemCollected on every hide.
    /// </summary>
    public string MapSaveItemID;
    
    /// <summary>
    /// Set true in Start and false by HideThisObject; a hidden item keeps its GameObject, so this
    /// flag is the way to tell.
    /// </summary>
    public bool isVisible;
    
    public bool isWeapon;
    
    public UnityEngine.GameObject MagicSparkle;
    
    /// <summary>
    /// Receives SetVisibility false for ids 29, 35 and 36, whether they are hidden at load or
    /// collected.
    /// </summary>
    public UnityEngine.GameObject BlueEffectSprite;
    
    private bool isKey;
    
    private bool isCrystalSkull;
    
    public UnityEngine.GameObject blueDiamondObj;
    
    /// <summary>
    /// Resting position captured late in Start; Update snaps tracked items back to it.
    /// </summary>
    public UnityEngine.Vector3 origPosition;
    
    /// <summary>
    /// Stays false until Start has captured origPosition, so Update cannot reset to an unset
    /// position.
    /// </summary>
    public bool okToUpdatePos;
    
    /// <summary>
    /// True only in the scene whose file name is sopNewRound1; it turns off the periodic position
    /// reset.
    /// </summary>
    public bool sopMiniGameItem;
    
    /// <summary>
    /// Counts frames in Update; the reset fires when the count modulo 100 equals 1.
    /// </summary>
    public int forcePOSCounter;
    
    public virtual System.Collections.IEnumerator Start()
    {
        isKey = false;
        isCrystalSkull = false;
        sopMiniGameItem = false;
        okToUpdatePos = false;
        // The first wait delays all load checks by 0.45 seconds, and only after it is
        // thisItemJustCollected cleared and the item marked visible.
        yield return new UnityEngine.WaitForSeconds(0.45f);
        thisItemJustCollected = false;
        isVisible = true;
        if ((this.InventoryIdNbr == 17))
        {
            // The position is truncated to ints, so x 12.7 and y -3.4 give 12 and -3; two items of
            // the same kind whose positions truncate to the same pair get the same ID.
            this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("BlueDiamond", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
            isCrystalSkull = true;
        }
        if ((this.InventoryIdNbr == 16))
        {
            this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("YD", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
        }
        // Ids 4, 5, 13 and 20 are the keys; each gets its own prefix, matching the purple, blue,
        // red and green counters in CheckIfKey.
        if ((((this.InventoryIdNbr == 4) 
                    || ((this.InventoryIdNbr == 5) 
                    || ((this.InventoryIdNbr == 13) 
                    || (this.InventoryIdNbr == 20))))))
        {
            isKey = true;
            if ((this.InventoryIdNbr == 4))
            {
                this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("KeyP", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
            }
            if ((this.InventoryIdNbr == 13))
            {
                this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("KeyR", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
            }
            if ((this.InventoryIdNbr == 20))
            {
                this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("KeyG", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
            }
            if ((this.InventoryIdNbr == 5))
            {
                this.MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("KeyB", ((int)(this.transform.position.x)), ((int)(this.transform.position.y)));
            }
        }
        bool tmpValue;
        tmpValue = default(bool);
        string tmpStr = null;
        // The key is the profile index joined with the suffix, so each save profile has its own
        // flags; only the exact string "True" counts as owned, and a missing key reads as empty
        // and leaves the item shown.
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_Boomerang"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 3))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_Spear"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 60))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasConch"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 27))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasStoneEye"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 28))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasLuckyCoin"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 69))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasKKey"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 72))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasSunScreen"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 43))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_Obsidian"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 29))))
        {
            this.HideThisObject();
            // Obsidian items also carry a separate effect sprite that must be turned off, since
            // HideThisObject only disables this object's own renderer and collider.
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ObsidianFireRingUpgrade"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 35))))
        {
            this.HideThisObject();
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
        // This flag is stored as an int (1 means set), unlike the string "True" flags around it.
        tmpValue = ((UnityEngine.PlayerPrefs.GetInt((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventBirdGotRelic"))) == 1) ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 36))))
        {
            // Moves the object tagged MaskUpgradePrefab to fixed x and y coordinates, looking it
            // up by tag again for each read and write; z is kept.
            UnityEngine.Vector3 maskPosition = UnityEngine.GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
            maskPosition.x = 651.31f;
            UnityEngine.GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = maskPosition;
            maskPosition = UnityEngine.GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
            maskPosition.y = 27.06009f;
            UnityEngine.GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = maskPosition;
        }
        // Checked after the move above, so an already owned mask is first moved and then hidden.
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_MaskUpgrade"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 36))))
        {
            this.HideThisObject();
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasIdol"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 12))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasSilverKey"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 24))))
        {
            this.HideThisObject();
        }
        tmpValue = ((UnityEngine.PlayerPrefs.GetString((Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasKaakTablet"))) == "True") ? 1 : 0) != 0;
        if (((tmpValue && (this.InventoryIdNbr == 33))))
        {
            this.HideThisObject();
        }
        // Map-saved items: keys, the id 17 item and yellow diamonds read their own per-position
        // key built from MapSaveItemID.
        if ((((this.isKey || this.isCrystalSkull) || (this.InventoryIdNbr == 16))))
        {
            string tmpLoadValue = null;
            tmpStr = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), this.MapSaveItemID);
            tmpLoadValue = UnityEngine.PlayerPrefs.GetString(tmpStr);
            // A missing entry (empty string) or "True" leaves the item shown; any other stored
            // value hides it, which is how a taken key or diamond stays gone on reload.
            if ((((tmpLoadValue == string.Empty) 
                        || (tmpLoadValue == "True"))))
            {
                this.isVisible = true;
            }
            else
            {
                this.HideThisObject();
            }
        }
        // Second wait; together with the first, the resting position is captured about 2.95
        // seconds after Start begins.
        yield return new UnityEngine.WaitForSeconds(2.5f);
        if ((SceneIDScript.GetSceneFileName() == "sopNewRound1"))
        {
            sopMiniGameItem = true;
        }
        this.origPosition = this.transform.position;
        this.okToUpdatePos = true;
        // The four key ids are enlarged to a fixed scale of 3 by 3.5 by 3 once setup is done.
        if ((((this.InventoryIdNbr == 5) 
                    || ((this.InventoryIdNbr == 4) 
                    || ((this.InventoryIdNbr == 13) 
                    || (this.InventoryIdNbr == 20))))))
        {
            this.transform.localScale = new UnityEngine.Vector3(3f, 3.5f, 3f);
        }
    }
    
    public virtual void  Update()
    {
        // Every frame pins z to -1 for all ids except 6 and 27, keeping items on one depth plane.
        if ((((this.InventoryIdNbr != 6) 
                    && (this.InventoryIdNbr != 27))))
        {
            UnityEngine.Vector3 position = this.transform.position;
            position.z = -1f;
            this.transform.position = position;
        }
        this.forcePOSCounter++;
        // Runs on frames 1, 101, 201 and so on of the counter, and only for diamonds (16, 17), id
        // 30 and the keys, once okToUpdatePos is set.
        if (((((this.forcePOSCounter % 100) == 1) 
                    && this.okToUpdatePos) 
                    && (((this.InventoryIdNbr == 17) 
                    || ((this.InventoryIdNbr == 16) 
                    || ((this.InventoryIdNbr == 30) 
                    || ((this.InventoryIdNbr == 4) 
                    || ((this.InventoryIdNbr == 5) 
                    || ((this.InventoryIdNbr == 13) 
                    || (this.InventoryIdNbr == 20))))))))))
        {
            if (!this.sopMiniGameItem)
            {
                // Restores the saved position and then forces z to -1 again, so a saved z other
                // than -1 is overridden.
                this.transform.position = this.origPosition;
                UnityEngine.Vector3 resetPosition = this.transform.position;
                resetPosition.z = -1f;
                this.transform.position = resetPosition;
            }
        }
    }
    
    public virtual void  CheckIfDiamond()
    {
        // Each diamond id adds one to its own count in PlayerScript; id 17 also spawns the sparkle
        // with zero rotation.
        if ((this.InventoryIdNbr == 15))
        {
            PlayerScript.AddItemCount(15);
        }
        if ((this.InventoryIdNbr == 16))
        {
            PlayerScript.AddItemCount(16);
        }
        if ((this.InventoryIdNbr == 17))
        {
            PlayerScript.AddItemCount(17);
            UnityEngine.Object.Instantiate(this.MagicSparkle, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), UnityEngine.Quaternion.Euler(0, 0, 0));
        }
    }
    
    public virtual void  CheckIfHealthItem()
    {
        if ((this.InventoryIdNbr == 30))
        {
            // Adjusts health by -1 through PlayerScript and shows the floating text just above the
            // player sprite's position.
            PlayerScript.ChangePlayerHealth(-1);
            MainGameScript.NewFloatingText("+1 HEALTH", UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y);
        }
    }
    
    /// <summary>
    /// Each relic id sets the label in PlayerScript._itemCollected, starts the ReceivedPowerUp
    /// coroutine for that id on this object, sets the matching PlayerScript flag and plays the
    /// significant-item sound.
    /// </summary>
    public virtual void  CheckIfRelic()
    {
        if ((this.InventoryIdNbr == 12))
        {
            PlayerScript._itemCollected = "idol";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(12));
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 24))
        {
            PlayerScript._itemCollected = "silver key";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(24));
            PlayerScript.hasSilverKey = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 27))
        {
            PlayerScript._itemCollected = "conch";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(27));
            PlayerScript.hasConch = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 28))
        {
            PlayerScript._itemCollected = "stone eye";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(28));
            PlayerScript.hasStoneEye = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 69))
        {
            PlayerScript._itemCollected = "lucky coin";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(69));
            PlayerScript.hasLuckyCoin = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 72))
        {
            PlayerScript._itemCollected = "kkey";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(72));
            PlayerScript.hasKKey = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 43))
        {
            PlayerScript._itemCollected = "sun screen";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(43));
            PlayerScript.hasSunScreen = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 29))
        {
            PlayerScript._itemCollected = "obsidian";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(29));
            PlayerScript.hasObsidianUpgrade = true;
            BGMManagerScript.PlaySigNificantItemSound();
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
        if ((this.InventoryIdNbr == 33))
        {
            PlayerScript._itemCollected = "kaak tablet";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(33));
            PlayerScript.hasKaakTablet = true;
            BGMManagerScript.PlaySigNificantItemSound();
        }
        if ((this.InventoryIdNbr == 35))
        {
            PlayerScript._itemCollected = "obsidianFireRing";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(35));
            PlayerScript.hasObsidianFireRingUpgrade = true;
            BGMManagerScript.PlaySigNificantItemSound();
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
        // The mask, like both obsidian items, also turns off the separate effect sprite.
        if ((this.InventoryIdNbr == 36))
        {
            PlayerScript._itemCollected = "mask";
            this.StartCoroutine(PlayerScript.ReceivedPowerUp(36));
            PlayerScript.hasMaskUpgrade = true;
            BGMManagerScript.PlaySigNificantItemSound();
            this.BlueEffectSprite.SendMessage("SetVisibility", false);
        }
    }
    
    /// <summary>
    /// Adds one to the matching key colour counter and redraws the HUD so the new count shows at
    /// once; non-key ids do nothing.
    /// </summary>
    public virtual void  CheckIfKey()
    {
        if ((this.InventoryIdNbr == 4))
        {
            PlayerScript.PurpleKeyCount++;
            MainGameScript.RedrawHudText();
        }
        if ((this.InventoryIdNbr == 13))
        {
            PlayerScript.RedKeyCount++;
            MainGameScript.RedrawHudText();
        }
        if ((this.InventoryIdNbr == 5))
        {
            PlayerScript.BlueKeyCount++;
            MainGameScript.RedrawHudText();
        }
        if ((this.InventoryIdNbr == 20))
        {
            PlayerScript.GreenKeyCount++;
            MainGameScript.RedrawHudText();
        }
    }
    
    /// <summary>
    /// Used for inventory id 8 after a pickup: the object vanishes for 6 seconds, then grows back
    /// in two 0.05-second steps instead of being destroyed.
    /// </summary>
    public virtual System.Collections.IEnumerator  RespawnItem()
    {
        UnityEngine.Vector3 tmpOrigScale;
        tmpOrigScale = default(UnityEngine.Vector3);
        this.GetComponent<UnityEngine.Renderer>().enabled = false;
        this.GetComponent<UnityEngine.Collider>().enabled = false;
        yield return new UnityEngine.WaitForSeconds(6);
        this.GetComponent<UnityEngine.Renderer>().enabled = true;
        this.GetComponent<UnityEngine.Collider>().enabled = true;
        // The scale is read after the wait, so x 3 and y 3.5 show as 1 and about 1.17, then 1.5
        // and 1.75, then 3 and 3.5 again; z is never changed.
        tmpOrigScale = this.transform.localScale;
        UnityEngine.Vector3 newScale = this.transform.localScale;
        newScale.x = (tmpOrigScale.x / 3);
        this.transform.localScale = newScale;
        newScale = this.transform.localScale;
        newScale.y = (tmpOrigScale.y / 3);
        this.transform.localScale = newScale;
        yield return new UnityEngine.WaitForSeconds(0.05f);
        newScale = this.transform.localScale;
        newScale.x = (tmpOrigScale.x / 2);
        this.transform.localScale = newScale;
        newScale = this.transform.localScale;
        newScale.y = (tmpOrigScale.y / 2);
        this.transform.localScale = newScale;
        yield return new UnityEngine.WaitForSeconds(0.05f);
        newScale = this.transform.localScale;
        newScale.x = tmpOrigScale.x;
        this.transform.localScale = newScale;
        newScale = this.transform.localScale;
        newScale.y = tmpOrigScale.y;
        this.transform.localScale = newScale;
    }
    
    /// <summary>
    /// Runs as a coroutine so the full-inventory case can wait; only colliders tagged PlayerSprite
    /// or PlayerController trigger anything.
    /// </summary>
    public virtual System.Collections.IEnumerator  OnTriggerEnter(UnityEngine.Collider other)
    {
        // Constant true; the insert calls below are compared with it, so the branches run only
        // when PlayerScript accepts the item.
        bool success = true;
        if ((((other.tag == "PlayerSprite") 
                    || (other.tag == "PlayerController"))))
        {
            // Yellow diamond (16) and id 23 show their score above the player and are hidden here;
            // control then also falls into the non-weapon branch below, which awards the points.
            // For example, 50 points with the lucky coin float and award as 100.
            if ((((this.InventoryIdNbr == 16) 
                        || (this.InventoryIdNbr == 23))))
            {
                if (PlayerScript.hasLuckyCoin)
                {
                    this.awardPoints = (this.awardPoints * 2);
                }
                if ((this.InventoryIdNbr == 16))
                {
                    MainGameScript.QueSound("SndGetYellowDiamond");
                    UnityEngine.Object.Instantiate(this.MagicSparkle, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), UnityEngine.Quaternion.Euler(0, 0, 0));
                }
                MainGameScript.NewFloatingText(this.awardPoints.ToString(), UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, (UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y + 1));
                this.HideThisObject();
            }
            if (this.isWeapon)
            {
                // A weapon the player cannot take is left in place with its collider on.
                if ((PlayerScript.InsertWeapon(this.InventoryIdNbr) == success))
                {
                    if ((this.InventoryIdNbr == 3))
                    {
                        // The power-up runs on the player, as this object is destroyed at once.
                        PlayerScript._playerScript.StartCoroutine(PlayerScript.ReceivedPowerUp(3));
                        PlayerScript.hasBoomerang = true;
                        BGMManagerScript.PlaySigNificantItemSound();
                        UnityEngine.Object.Destroy(this.gameObject);
                    }
                    if ((this.InventoryIdNbr == 60))
                    {
                        PlayerScript._playerScript.StartCoroutine(PlayerScript.ReceivedPowerUp(60));
                        PlayerScript.hasSpear = true;
                        BGMManagerScript.PlaySigNificantItemSound();
                        UnityEngine.Object.Destroy(this.gameObject);
                    }
                }
            }
            else
            {
                if ((this.IsInventoryItem && (this.InventoryIdNbr != 16)))
                {
                    if ((PlayerScript.InsertInventory(this.InventoryIdNbr) == success))
                    {
                        MainGameScript.AwardPoints(this.awardPoints);
                        if ((this.InventoryIdNbr != 8))
                        {
                            MainGameScript.QueSound("itempickup2");
                            UnityEngine.Debug.Log("QueSound : itempickup2");
                            UnityEngine.Object.Destroy(this.gameObject);
                        }
                        else
                        {
                            // Id 8 is not destroyed; it respawns through RespawnItem and plays a
                            // different pickup sound.
                            this.StartCoroutine(this.RespawnItem());
                            MainGameScript.QueSound("itempickup1");
                            UnityEngine.Debug.Log("QueSound : itempickup1");
                        }
                    }
                    else
                    {
                        // When the inventory refuses the item, the collider is off for 3 seconds
                        // so a player standing on it does not retrigger this every frame.
                        this.GetComponent<UnityEngine.Collider>().enabled = false;
                        yield return new UnityEngine.WaitForSeconds(3);
                        this.GetComponent<UnityEngine.Collider>().enabled = true;
                    }
                }
                else
                {
                    // Id 43 plays no sound here, and id 16 already queued its own sound above.
                    if ((this.InventoryIdNbr != 43))
                    {
                        if ((this.InventoryIdNbr != 16))
                        {
                            MainGameScript.QueSound("itempickup3");
                            UnityEngine.Debug.Log("QueSound : itempickup3");
                        }
                    }
                    // Points and all four CheckIf handlers run only on the first touch; each
                    // handler ignores ids that are not its own.
                    if ((this.thisItemJustCollected == false))
                    {
                        MainGameScript.AwardPoints(this.awardPoints);
                        this.CheckIfDiamond();
                        this.CheckIfHealthItem();
                        this.CheckIfKey();
                        this.CheckIfRelic();
                    }
                    this.thisItemJustCollected = true;
                    // Keys, diamonds and id 23 are hidden instead of destroyed, so HideThisObject
                    // saves their state; every other item here is destroyed.
                    if ((((this.InventoryIdNbr != 17) 
                                && ((this.InventoryIdNbr != 16) 
                                && ((this.InventoryIdNbr != 23) 
                                && ((this.InventoryIdNbr != 4) 
                                && ((this.InventoryIdNbr != 5) 
                                && ((this.InventoryIdNbr != 13) 
                                && (this.InventoryIdNbr != 20)))))))))
                    {
                        UnityEngine.Object.Destroy(this.gameObject);
                    }
                    else
                    {
                        this.HideThisObject();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Only the collider and renderer are turned off; the GameObject and its scripts stay active.
    /// Callers rely on isVisible to read the state. A map-saved item (key, diamond) is saved as taken.
    /// </summary>
    public virtual void  HideThisObject()
    {
        // Saves the item as taken before disabling it; the collider and renderer come from
        // GetComponent, so the object must have both.
        MainGameScript.SetMapSaveItemCollected(this.MapSaveItemID);
        this.isVisible = false;
        this.GetComponent<UnityEngine.Collider>().enabled = false;
        this.GetComponent<UnityEngine.Renderer>().enabled = false;
    }
    
    public virtual void  Main()
    {
    }
}
