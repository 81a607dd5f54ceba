using UnityEngine;

/// <summary>
/// Singleton for all persisted player data, kept in PlayerPrefs. Fields are read once, on first
/// access to Instance, and written only by save().
/// </summary>
public class Settings
{
    public string urazMessage;                              // Text zpravy, co je za uraz v aktualnim minigame
    /// <summary>
    /// The default is a single space. The rooms show this text only when it is longer than one
    /// character, so the default shows nothing.
    /// </summary>
    public string urazMessage_red = " ";

    public int levelProgres;        // Do ktereho levelu jsme zamceni/odemceni
    public int levelTasksSolved;    // Aktualni level v aktualni miristnosti
    public int levelTasks;          // Kolik minigames je risi v aktualni miristnosti

    public int music_vol;           // Volume pro music
    public int sounds_vol;          // Volume pro sounds     

    public bool setNewGame;         // Jestli jde o novou hru

    public int g_xicht;             // Graphic pro holky (obliceje)
    public int g_vlasy;
    public int g_oci;
    public int g_triko;
    public int g_kalhoty;
    public int g_boticky;

    public int b_xicht;             // Graphic pro hochy
    public int b_vlasy;
    public int b_oci;
    public int b_triko;
    public int b_kalhoty;
    public int b_boticky;

    public bool isGirl;             // Je Lucie

    public bool showGameInvite;     // Pro to aby se jen jednou ukazlo okenko na prehled lidskych bytosti
    public bool showEditorInvite;   // Pro to aby se jen jednou ukazlo okenko na zahraj si v editoru

    private static Settings instance;

    /// <summary>
    /// The order is fixed: zahrada, kuchyne, dilna, chodba, pokoj, pong. Index 2 is written by the
    /// bottle minigame. The array length must match the six keys.
    /// </summary>
    public int[] highScores = new int[6];

    public Settings(){}
    
    // Singleton accessor
    public static Settings Instance
    {
        get
        {
            // On a fresh install, the defaults give a new game, level 1, girl avatar, both invites
            // shown, and full volume.
            if (instance == null)
            {
                // Instance neexistuje, takze ji vytvorime!
                instance = new Settings();

                // Bools are stored as 0/1 ints. Any nonzero stored value reads as true.
                instance.setNewGame = (PlayerPrefs.GetInt("setNewGame", 1) == 0 ? false : true);
                instance.levelProgres = PlayerPrefs.GetInt("levelProgres", 1);

                instance.highScores[0] = PlayerPrefs.GetInt("hs_zahrada");
                instance.highScores[1] = PlayerPrefs.GetInt("hs_kuchyne");
                instance.highScores[2] = PlayerPrefs.GetInt("hs_dilna");
                instance.highScores[3] = PlayerPrefs.GetInt("hs_chodba");
                instance.highScores[4] = PlayerPrefs.GetInt("hs_pokoj");
                instance.highScores[5] = PlayerPrefs.GetInt("hs_pong");

                // Despite the "_on" key names, these hold volume in percent, 0 to 100. Renaming
                // the keys would drop saved values.
                instance.music_vol = PlayerPrefs.GetInt("music_on", 100);
                instance.sounds_vol = PlayerPrefs.GetInt("sounds_on", 100);

                instance.isGirl = (PlayerPrefs.GetInt("isGirl", 1) == 0 ? false : true);

                instance.showGameInvite = (PlayerPrefs.GetInt("showGameInvite", 1) == 0 ? false : true);
                instance.showEditorInvite = (PlayerPrefs.GetInt("showEditorInvite", 1) == 0 ? false : true);

                // Missing avatar keys read as 0, the same value deleteSettings writes.
                instance.g_xicht = PlayerPrefs.GetInt("g_xicht");
                instance.g_vlasy = PlayerPrefs.GetInt("g_vlasy");
                instance.g_oci = PlayerPrefs.GetInt("g_oci");
                instance.g_triko = PlayerPrefs.GetInt("g_triko");
                instance.g_kalhoty = PlayerPrefs.GetInt("g_kalhoty");
                instance.g_boticky = PlayerPrefs.GetInt("g_boticky");

                instance.b_xicht = PlayerPrefs.GetInt("b_xicht");
                instance.b_vlasy = PlayerPrefs.GetInt("b_vlasy");
                instance.b_oci = PlayerPrefs.GetInt("b_oci");
                instance.b_triko = PlayerPrefs.GetInt("b_triko");
                instance.b_kalhoty = PlayerPrefs.GetInt("b_kalhoty");
                instance.b_boticky = PlayerPrefs.GetInt("b_boticky");
            }
            return instance;
        }
    }

    /// <summary>
    /// Writes every persisted field and flushes to disk. urazMessage, levelTasks and
    /// levelTasksSolved are runtime only and are never saved.
    /// </summary>
    public void save()
    {
        PlayerPrefs.SetInt("setNewGame", setNewGame ? 1 : 0);

        PlayerPrefs.SetInt("levelProgres", levelProgres);

        PlayerPrefs.SetInt("hs_zahrada", highScores[0]);
        PlayerPrefs.SetInt("hs_kuchyne", highScores[1]);
        PlayerPrefs.SetInt("hs_dilna", highScores[2]);
        PlayerPrefs.SetInt("hs_chodba", highScores[3]);
        PlayerPrefs.SetInt("hs_pokoj", highScores[4]);
        PlayerPrefs.SetInt("hs_pong", highScores[5]);

        PlayerPrefs.SetInt("music_on", music_vol);
        PlayerPrefs.SetInt("sounds_on", sounds_vol);

        PlayerPrefs.SetInt("isGirl", isGirl ? 1 : 0);

        PlayerPrefs.SetInt("showGameInvite", showGameInvite ? 1 : 0);
        PlayerPrefs.SetInt("showEditorInvite", showEditorInvite ? 1 : 0);

        PlayerPrefs.SetInt("g_xicht", g_xicht);
        PlayerPrefs.SetInt("g_vlasy", g_vlasy);
        PlayerPrefs.SetInt("g_oci", g_oci);
        PlayerPrefs.SetInt("g_triko", g_triko);
        PlayerPrefs.SetInt("g_kalhoty", g_kalhoty);
        PlayerPrefs.SetInt("g_boticky", g_boticky);

        PlayerPrefs.SetInt("b_xicht", b_xicht);
        PlayerPrefs.SetInt("b_vlasy", b_vlasy);
        PlayerPrefs.SetInt("b_oci", b_oci);
        PlayerPrefs.SetInt("b_triko", b_triko);
        PlayerPrefs.SetInt("b_kalhoty", b_kalhoty);
        PlayerPrefs.SetInt("b_boticky", b_boticky);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets the persisted fields to the same defaults the Instance getter uses for missing keys,
    /// then saves at once.
    /// </summary>
    public void deleteSettings()
    {
        for (int i = 0; i < highScores.Length; i++ ) 
        {
            highScores[i] = 0;
        }
        urazMessage = string.Empty;
        levelProgres = 1;
        music_vol = 100;                    // Percent
        sounds_vol = 100;                   // Percent
        isGirl = true;
        g_xicht = 0;
        g_vlasy = 0;
        g_oci = 0;
        g_triko = 0;
        g_kalhoty = 0;
        g_boticky = 0;
        b_xicht = 0;
        b_vlasy = 0;
        b_oci = 0;
        b_triko = 0;
        b_kalhoty = 0;
        b_boticky = 0;
        setNewGame = true;
        showGameInvite = true;
        showEditorInvite = true;
        this.save();
    }
}
