// The game's scenes, built in code as the scene files would hold them: each builder makes a scene's
// objects, adds the scripts of src/ and sets their fields. Art and sound are blank placeholders
// named after the field. The stand-in has no object hierarchy, so a panel's texts, pictures and
// buttons are components of the panel itself, and a fire point is its shooter's own transform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(Scene scene)
    {
        switch (scene.name)
        {
            case "loading": Loading(); break;
            case "select": Select(); break;
            case "man1": Man1(); break;
            case "man2": Man2(); break;
            case "man3": Man3(); break;
        }
    }

    static void Loading()
    {
        // The clip starts before the manager script is added, so the source is already playing its
        // 120 second clip when that script is first woken.
        var music = Make("music");
        var source = music.AddComponent<AudioSource>();
        source.clip = new AudioClip("music", 120);
        source.Play();
        music.AddComponent<BGLoadingMusicManager>();
        Make("loading", 0, -3).AddComponent<loading>();
        Art(Make("trongdong"), "trongdong").gameObject.AddComponent<TrongDongRotationController>();
    }

    static void Select()
    {
        var sfx = Make("sfx");
        var mouse = sfx.AddComponent<MouseSFXController>();
        mouse.audioSource = sfx.AddComponent<AudioSource>();
        // Every public AudioClip field of MouseSFXController gets a 0.3 second placeholder named
        // after the field, so clips added to that class are filled without changing this builder.
        foreach (var field in typeof(MouseSFXController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(mouse, new AudioClip(field.Name, 0.3f));
        // The button's label is the object's own name, so "click NAME" and "hover NAME" address
        // these objects by name. A click plays the click sound before running the action; a hover
        // only plays the hover sound.
        void MenuButton(GameObject button, Action click) =>
            Wire(button, button.name, () => { mouse.PlaySoundClick(); click(); }, mouse.PlaySoundHover);

        var start = Make("start", 0, -3);
        var begin = start.AddComponent<batdau>();
        MenuButton(start, begin.bat_dau);

        var audio = Make("audioManager").AddComponent<AudioManager>();
        Slider Volume(string name, float y, Action apply)
        {
            // The range runs from -80 to 0. apply takes no argument, so the handler does not pass
            // the new value on to it.
            var slider = Make(name, 5, y).AddComponent<Slider>();
            slider.minValue = -80;
            slider.maxValue = 0;
            slider.onValueChanged = value => apply();
            return slider;
        }
        // Set finds the field by its exact name, so the first string must match AudioManager's
        // field as it is spelled there, while a "set" command uses the object's name, bgmSlider. A
        // string with no such field makes GetField return null and the call throw.
        Set(audio, "bmgSlider", Volume("bgmSlider", 2, audio.SetMusicVolume));
        Set(audio, "sfxSlider", Volume("sfxSlider", 1, audio.SetSFXVolume));
        Set(audio, "audioMixer", new AudioMixer());
        MenuButton(Make("muteBgm", 7, 2), audio.MuteBgm);
        MenuButton(Make("muteSfx", 7, 1), audio.MuteSfx);
        MenuButton(Make("saveVolume", 5, 0), audio.SaveVolume);
        MenuButton(Make("cancelSave", 7, 0), audio.CancelSave);

        var hover = Make("mouseHover", 0, -4);
        hover.AddComponent<AudioSource>().clip = new AudioClip("hover", 1);
        hover.AddComponent<MouseHover>();

        // Three characters, each with a placeholder sprite named after itself.
        var database = ScriptableObject.CreateInstance<CharacterDatabase>();
        database.characters = new[] { "nhanvat1", "nhanvat2", "KD" }
            .Select(name => new Character { characterName = name, characterImage = new Sprite(name) }).ToArray();
        var manager = Make("characterManager").AddComponent<CharacterManager>();
        manager.characterDatabase = database;
        manager.characterImage = Make("character", 2, 0).AddComponent<SpriteRenderer>();
        // The start script's player is the same object whose renderer the character manager holds.
        begin.player = manager.characterImage.gameObject;
        for (int i = 0; i < database.characters.Length; i++)
        {
            // index and name are copied on each pass so each lambda keeps its own character;
            // capturing i would give every button the final value 3. Pass 1 makes "chon1" at (0,
            // -2), selecting index 1, and "chonnhanvat2" at (0, -2.5), selecting by that name.
            int index = i;
            string name = database.characters[i].characterName;
            MenuButton(Make("chon" + index, -2 + 2 * i, -2), () => manager.SelectCharacter(index));
            MenuButton(Make("chon" + name, -2 + 2 * i, -2.5f), () => manager.SelectCharacterByName(name));
        }

        // The Image is on the portrait object itself, with three sprites imageSprites0 to
        // imageSprites2. The three buttons below call the portrait's handlers.
        var portrait = Make("chuyennhanvat", -4, 0).AddComponent<chuyennhanvat>();
        portrait.imageComponent = portrait.gameObject.AddComponent<Image>();
        portrait.imageSprites = Sprites("imageSprites", 3).ToArray();
        MenuButton(Make("kimdong", -5, -1), portrait.kimdong);
        MenuButton(Make("duoclua", -4, -1), portrait.duoclua);
        MenuButton(Make("bopnatquacam", -3, -1), portrait.bopnatquacam);

        Guide("Chọn nhân vật, chỉnh âm thanh rồi bấm start");

        // The sample's fields are set through Set by name. Its button sits on its own object, so
        // "click dropdownSample" runs OnButtonClick, and "set dropdown N" or "set
        // dropdownPlaceholder N" changes a dropdown's value.
        var sample = Make("dropdownSample", 4, -3).AddComponent<DropdownSample>();
        Set(sample, "text", Text(Make("dropdownText", 4, -4)));
        Set(sample, "dropdownWithoutPlaceholder", Make("dropdown", 3, -2).AddComponent<TMP_Dropdown>());
        var withPlaceholder = Make("dropdownPlaceholder", 5, -2).AddComponent<TMP_Dropdown>();
        // Starts at -1, which selects no option.
        withPlaceholder.value = -1;
        Set(sample, "dropdownWithPlaceholder", withPlaceholder);
        MenuButton(sample.gameObject, sample.OnButtonClick);
    }

    static void Man1()
    {
        Make("data").AddComponent<data>();
        // Tagged Player, with a 0.5 by 0.5 box at scale 1; the camera built below follows this
        // transform.
        var hero = Make("nhanvat", 0, 0, "Player");
        hero.AddComponent<Animator>();
        var walk = hero.AddComponent<dichuyen>();
        walk.spr = Art(hero, "nhanvat");
        walk.audioSource = hero.AddComponent<AudioSource>();
        walk.audioSource.clip = new AudioClip("footstepSound", 0.3f);
        Box(hero, 0.5f, 0.5f);
        Make("Main Camera", 0, 0).AddComponent<camera>().target = hero.transform;

        // The duck, its thief and the bandit stand ahead of the hero near the first triggers. The
        // thief and the bandit each get a target point of their own.
        walk.objVit = Make("vit", 2.6f, 0.8f);
        Art(walk.objVit, "vit");
        walk.animatorObjvit = walk.objVit.AddComponent<Animator>();
        walk.skcuopvit = Make("skcuopvit", 3.2f, 0.8f);
        Art(walk.skcuopvit, "skcuopvit");
        walk.skcuopvit.AddComponent<Animator>();
        walk.skcuopvit.AddComponent<Rigidbody2D>();
        var thief = walk.skcuopvit.AddComponent<NPCvit>();
        thief.targetPosition = Make("diemcuopvit", 9, 3).transform;
        walk.bandao = Make("bandao", 4.6f, 0.9f);
        Art(walk.bandao, "bandao");
        walk.bandao.AddComponent<Rigidbody2D>();
        var bandit = walk.bandao.AddComponent<NPCbandao>();
        bandit.targetPosition = Make("diembandao", 9, 1).transform;
        // The gun and the next-level sign start hidden.
        walk.objSung = Hidden(Art(Make("sung", 4.6f, -0.8f), "sung").gameObject);
        walk.nextlv = Art(Make("nextlv", 6, 1), "nextlv");
        Hidden(walk.nextlv.gameObject);

        // The story triggers, in the order the hero meets them; the last three lie below the spots
        // where the hero comes back after each mini-game.
        walk.objsk1 = Box(Make("objsk1", 2, 0, "even"), 0.5f, 1);
        walk.objsk2 = Box(Make("objsk2", 4, 0, "even1_tiep"), 0.5f, 1);
        walk.objsk3 = Box(Make("objsk3", 6, 0, "mini1"), 0.5f, 1);
        walk.positionMini1 = Make("positionMini1", -4.91f, -4.66f);
        walk.objsk4 = Box(Make("objsk4", -4.91f, -6, "even2"), 1, 0.5f);
        walk.objsk5 = Box(Make("objsk5", -4.91f, -7.5f, "mini2"), 1, 0.5f);
        walk.positionMini2 = Make("positionMini2", 4.27f, -8.62f);
        Box(Make("endgame", 4.27f, -10, "endgame"), 1, 0.5f);
        // The tree is both art and a 1 by 1 box, tagged oderlayout as the name stands.
        Box(Art(Make("cay", 0, -2, "oderlayout"), "cay").gameObject, 1, 1);

        var dog = Make("cho", 0, 3, "dichCho");
        dog.transform.localScale = new Vector3(0.178854f, 0.178854f, 1);
        Art(dog, "cho");
        Box(dog, 4, 4);
        var patrol = dog.AddComponent<chodu>();
        patrol.left = -1.5f;
        patrol.right = 1.5f;
        // Like every Soldier, it gets left and right bounds around its start x, here 3 < 4 < 6.
        Soldier("linh", 4, 3, 3, 6);

        var cloud = Art(Make("may", -5, 6), "may").gameObject.AddComponent<maytroi>();
        // The two clouds get mirrored values: may has left -10 and end 10, while may1 has right 10
        // and end -10.
        cloud.left = -10;
        cloud.end = 10;
        var cloud1 = Art(Make("may1", 5, 6.5f), "may1").gameObject.AddComponent<maytroi1>();
        cloud1.right = 10;
        cloud1.end = -10;

        var walker = Make("nguoidi", -6, 2);
        walker.AddComponent<Rigidbody2D>();
        // The first frame shown is listAnim0, the same name as the first of the three sprites in
        // listAnim. The start point is the walker's own position, and the end lies 3 units to its
        // right.
        Art(walker, "listAnim0");
        var steps = walker.AddComponent<animNPC>();
        steps.listAnim = Sprites("listAnim", 3);
        steps.isMove = true;
        steps.start = Make("diemdau", -6, 2).transform;
        steps.end = Make("diemcuoi", -3, 2).transform;

        var marker = Make("danhdau", -2, 1);
        var blink = marker.AddComponent<evenClick>();
        blink.Sprite = Art(marker, "danhdau");
        Box(marker, 0.5f, 0.5f);
        blink.imgEven = new Sprite("imgEven");
        // The popup starts hidden. Wire puts its close button, labelled dong, on the popup object
        // itself.
        blink.Pp = Hidden(Make("popup"));
        blink.imgPp = blink.Pp.AddComponent<Image>();
        Wire(blink.Pp, "dong", blink.closePp);

        Guide("Dùng các phím mũi tên để đi");

        // Each dialogue object starts hidden and carries all six texts and pictures as components
        // of itself. Its ListTxt, ListIndex and listName have matching lengths: two entries each
        // here and in even2, three in even3.
        walk.evenVit = Hidden(Make("evenVit")).AddComponent<evenVit>();
        var duck = walk.evenVit;
        (duck.txtUser, duck.txtNPC, duck.imgUser, duck.imgNPC, duck.txtNameUser, duck.txtNameNPC) = Dialogue(duck.gameObject);
        duck.ListTxt = new List<string> { "Vịt của tôi!", "Để cháu đuổi!" };
        duck.ListIndex = new List<int> { 1, 0 };
        duck.listName = new List<string> { "Cậu bé", "Bà cụ" };
        duck.sprUser = Sprites("sprUser", 2);
        duck.sprNPC = Sprites("sprNPC", 2);
        // This refers to the same NPCvit instance that stands in the world above.
        duck.NPC = thief;
        duck.audioSource = duck.gameObject.AddComponent<AudioSource>();
        duck.audioSource.clip = new AudioClip("textTypingSound", 0.1f);

        walk.even2 = Hidden(Make("even2")).AddComponent<even2>();
        var robbers = walk.even2;
        (robbers.txtUser, robbers.txtNPC, robbers.imgUser, robbers.imgNPC, robbers.txtNameUser, robbers.txtNameNPC) = Dialogue(robbers.gameObject);
        robbers.ListTxt = new List<string> { "Đứng lại!", "Không sợ!" };
        robbers.ListIndex = new List<int> { 1, 0 };
        robbers.listName = new List<string> { "Cậu bé", "Bọn cướp" };
        robbers.avartaNPC = Sprites("avartaNPC", 1);
        robbers.NPC = new List<NPCbandao> { bandit };

        walk.even3 = Hidden(Make("even3")).AddComponent<even3>();
        var meeting = walk.even3;
        (meeting.txtUser, meeting.txtNPC, meeting.imgUser, meeting.imgNPC, meeting.txtNameUser, meeting.txtNameNPC) = Dialogue(meeting.gameObject);
        meeting.ListTxt = new List<string> { "Cháu chào ông!", "Chào cháu.", "Giỏi lắm!" };
        meeting.ListIndex = new List<int> { 0, 1, 2 };
        meeting.listName = new List<string> { "Cậu bé", "Ông cụ", "Đồng chí" };
        meeting.sprHCM = new Sprite("sprHCM");
        meeting.spcDC = new Sprite("spcDC");
        meeting.listAnimHCM = Sprites("listAnimHCM", 2);
        meeting.sprUser = Sprites("sprUser", 2);
        // The old man's figure starts hidden at (-4.2, -6.5), near positionMini1 and the objsk4
        // trigger at x -4.91.
        meeting.NPC = Hidden(Art(Make("NPC", -4.2f, -6.5f), "sprHCM").gameObject);

        // Hidden returns the GameObject, so the resetGame script goes on the hidden panel, and its
        // "choilai" button is on the same object.
        walk.panelThua = Hidden(Panel("panelThua", "Bị chó cắn rồi!")).AddComponent<resetGame>();
        Wire(walk.panelThua.gameObject, "choilai", walk.panelThua.resetGamebtn);
        // The slider and background image live on the mini-game's own hidden object. bg1 and bg2
        // are loose sprites kept in its fields.
        walk.minigame1 = Hidden(Make("minigame1")).AddComponent<minigame1>();
        walk.minigame1.slider = walk.minigame1.gameObject.AddComponent<Slider>();
        walk.minigame1.bg = walk.minigame1.gameObject.AddComponent<Image>();
        walk.minigame1.bg1 = new Sprite("bg1");
        walk.minigame1.bg2 = new Sprite("bg2");
        walk.EndGame = Hidden(Panel("EndGame", "Hết"));
        Wire(walk.EndGame, "thoat", walk.exitGame);
    }

    static void Man2()
    {
        // Only Man2 has a lose panel. It starts hidden, and its "choilai" button calls Scene1 on
        // the loader that Shooter made.
        var (shooter, loader) = Shooter<dichuyen2>();
        shooter.lose = Hidden(Panel("lose", "Thua rồi!"));
        Wire(shooter.lose, "choilai", loader.Scene1);
    }

    static void Man3()
    {
        var (_, loader) = Shooter<dichuyen3>();
        // The goal sits at (0, -4) with a 1 by 1 box. Both of its panels start visible, unlike the
        // hidden ones elsewhere. The soldiers get bounds -2 to 8 around x 7 and -8 to 2 around x
        // -7.
        var goal = Art(Make("man3", 0, -4), "man3").gameObject.AddComponent<man3>();
        Box(goal.gameObject, 1, 1);
        goal.choilaiman2 = Panel("choilaiman2", "Quân địch đã tới!");
        Wire(goal.choilaiman2, "choilaiman2", loader.Scene2);
        goal.panal3 = Panel("panal3", "Giữ vững trận địa!");
        Soldier("linh1", 7, -4, -2, 8);
        Soldier("linh2", -7, -4, -8, 2);
    }

    /// <summary>A mini-game: the hero with its shooter script T, enemies, their spawners and panels.</summary>
    static (T, loadScene1) Shooter<T>() where T : MonoBehaviour, new()
    {
        // Tagged nhanvat_mini rather than Player, and placed at (-6, 0), three units right of the
        // game-over strip at x -9.
        var hero = Make("nhanvat", -6, 0, "nhanvat_mini");
        hero.AddComponent<Animator>();
        Art(hero, "nhanvat");
        Box(hero, 0.5f, 0.5f);
        // T's fields are filled through Set by name. Every T used here must declare bulletPrefab,
        // firePoint, shootingSound, shoot, tg1 to tg3, win and question, or Set throws.
        var shooter = hero.AddComponent<T>();
        // A hidden template: inactive objects get no frame calls and no trigger checks.
        // Engine.Copy makes active copies whose references to the template's own parts point at
        // the copy's.
        var bullet = Hidden(Box(Make("dan", 0, 0, "dan"), 0.2f, 0.2f));
        Art(bullet, "dan");
        bullet.AddComponent<Rigidbody2D>();
        var flight = bullet.AddComponent<viendan>();
        flight.speed = 8;
        flight.timeToDestroy = 3;
        Set(shooter, "bulletPrefab", bullet);
        Set(shooter, "firePoint", hero.transform);
        Set(shooter, "shootingSound", hero.AddComponent<AudioSource>());
        Set(shooter, "shoot", new AudioClip("shoot", 0.2f));
        // The three toggles stand in a row at y 4: tg1 at x -7, tg2 at -6 and tg3 at -5.
        for (int i = 1; i <= 3; i++) Set(shooter, "tg" + i, Make("tg" + i, -8 + i, 4).AddComponent<Toggle>());
        var win = Panel("win", "Thắng rồi!");
        // The win panel starts visible. Its button, like the question's "dung" and "sai", reaches
        // the hero by SendMessage, so it calls whichever T the scene uses without naming its type.
        Wire(win, "loadMap1", () => hero.SendMessage("loadMap1"));
        Set(shooter, "win", win);
        var question = Hidden(Panel("question", "Câu hỏi: trả lời đúng để chơi tiếp"));
        Wire(question, "dung", () => hero.SendMessage("dung"));
        Wire(question, "sai", () => hero.SendMessage("sai"));
        Set(shooter, "question", question);
        // The loader is returned so Man2 and Man3 can wire their own panels to it; the back button
        // calls its BackFromMinigame.
        var loader = Make("loadScene").AddComponent<loadScene1>();
        Wire(Make("back", -7, 5), "back", loader.BackFromMinigame);

        var shot = Hidden(Box(Make("dandich", 0, 0, "dan_dich"), 0.2f, 0.2f));
        Art(shot, "dandich");
        shot.AddComponent<Rigidbody2D>();
        var enemyFlight = shot.AddComponent<dandich>();
        enemyFlight.speed = 4;
        enemyFlight.timeToDestroy = 5;
        // The enemy template uses the same scale, so its 4 by 4 box also covers about 0.72 by
        // 0.72. It fires copies of the hidden dandich shot from its own transform and holds two
        // item templates.
        var enemy = Hidden(Box(Make("dich", 0, 0, "mini_dich"), 4, 4));
        enemy.transform.localScale = new Vector3(0.178854f, 0.178854f, 1);
        Art(enemy, "dich");
        enemy.AddComponent<Animator>();
        var foe = enemy.AddComponent<dich>();
        foe.bulletPrefab = shot;
        foe.firePoint = enemy.transform;
        foe.itemPrefab = new[] { Item("vatpham1"), Item("vatpham2") };
        // Both spawners spawn at the same moments, so each has its own rows.
        var rows = new[] { new[] { -2f, 0f, 2f }, new[] { -1f, 1f } };
        for (int i = 0; i < rows.Length; i++)
        {
            // The spawners are named spawner1 and spawner2. All spawn points are named spawnPoint
            // at x 6, so the rows differ only in y: -2, 0 and 2 for the first, -1 and 1 for the
            // second.
            var spawner = Make("spawner" + (i + 1)).AddComponent<random>();
            spawner.objectToSpawn = enemy;
            spawner.spawnPoints = rows[i].Select(y => Make("spawnPoint", 6, y).transform).ToArray();
        }
        // A 1 by 20 box at x -9 reaches from y -10 to 10, forming a wall along the left side
        // tagged game_over_mini.
        Box(Make("gameover", -9, 0, "game_over_mini"), 1, 20);
        return (shooter, loader);
    }

    static GameObject Item(string name)
    {
        // Hidden like the other templates: a half-unit box, art of its own name and a vatpham
        // script.
        var item = Hidden(Box(Make(name), 0.5f, 0.5f));
        Art(item, name);
        item.AddComponent<vatpham>();
        return item;
    }

    static void Soldier(string name, float x, float y, float left, float right)
    {
        // The art is always linh whatever the object's name, so linh, linh1 and linh2 show the
        // same sprite.
        var soldier = Box(Make(name, x, y, "taglinh"), 0.5f, 1);
        Art(soldier, "linh");
        var march = soldier.AddComponent<binhlinh>();
        march.left = left;
        march.right = right;
    }

    /// <summary>The panel that nutx shows at start, with its close button.</summary>
    static void Guide(string text)
    {
        // The panel is named huongdan in both scenes that call this and starts visible. The nutx
        // script sits on its own object with a reference to the panel, and the x button on the
        // panel calls its ClosePanel.
        var panel = Panel("huongdan", text);
        var close = Make("nutx").AddComponent<nutx>();
        close.panel = panel;
        Wire(panel, "x", close.ClosePanel);
    }

    /// <summary>
    /// The order matches the callers' deconstruction: user text, NPC text, user image, NPC image,
    /// user name, NPC name. All six sit on the panel itself.
    /// </summary>
    static (TextMeshProUGUI, TextMeshProUGUI, Image, Image, TextMeshProUGUI, TextMeshProUGUI) Dialogue(GameObject panel) =>
        (Text(panel), Text(panel), panel.AddComponent<Image>(), panel.AddComponent<Image>(), Text(panel), Text(panel));

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        // Every object gets a tag, Untagged unless one is given, and z 0; x and y default to the
        // origin.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Hidden(GameObject made)
    {
        // Deactivated while the scene is still being built, so the load's wake-up pass skips it.
        // It gets no Awake, OnEnable or frame calls until it is activated.
        made.SetActive(false);
        return made;
    }

    static GameObject Panel(string name, string text)
    {
        var panel = Make(name);
        Text(panel, text);
        return panel;
    }

    static SpriteRenderer Art(GameObject made, string sprite)
    {
        var renderer = made.AddComponent<SpriteRenderer>();
        // Each renderer gets a fresh placeholder sprite with the given name, and the screen
        // picture prints it as "sprite NAME".
        renderer.sprite = new Sprite(sprite);
        return renderer;
    }

    static GameObject Box(GameObject made, float width, float height)
    {
        made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return made;
    }

    static TextMeshProUGUI Text(GameObject made, string text = "")
    {
        // Starts empty unless text is given; Dialogue adds four of these to one panel.
        var shown = made.AddComponent<TextMeshProUGUI>();
        shown.text = text;
        return shown;
    }

    static void Wire(GameObject made, string label, Action click, Action hover = null)
    {
        // Each call adds one more Button, so one object can carry several, as the question panel
        // does with dung and sai. Host finds a button by this label, and it skips a null hover.
        var button = made.AddComponent<Button>();
        button.label = label;
        button.onClick = click;
        button.onHover = hover;
    }

    static List<Sprite> Sprites(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToList();

    /// <summary>Sets a field that the scene file would set, private serialized fields included.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
