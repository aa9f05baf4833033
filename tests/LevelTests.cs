/*
 * Drives the level scripts on a fresh engine in each test. A test builds a level with Level or
 * Make and usually lets one frame pass before acting. It then sends the messages the engine would
 * send (OnMouseDown through Tap, OnTriggerEnter2D, OnCollisionEnter2D) and advances the clock with
 * Host.Run. Assertions read public fields, or a private one through Private. Level gives the hero
 * 10 hp, 10 mana, one potion of each kind and experience thresholds of 2, 4 and 6, and most of the
 * worked numbers below start from those values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A level: attacks, enemies, bosses, minions, spawners, orbs, stats, panels and pause.
/// </summary>
public class LevelTests : EngineTest
{
    /// <summary>
    /// Returns a bare template with the given tag and no script, for the drop, popup and spawn
    /// fields that the scripts copy.
    /// </summary>
    static GameObject Prefab(string tag)
    {
        GameObject prefab = Host.Prefab(tag);
        prefab.tag = tag;
        return prefab;
    }

    [Fact]
    public void ChoosingAnAttackMarksItsButtonUnlessTheMissionIsDone()
    {
        GameManager game = Level();
        AttackState normal = Make<AttackState>();
        AttackState strong = Make<AttackState>();
        // The first button keeps the default code 0, so the two buttons stand for attacks 0 and 2.
        strong.cod_ataque = 2;
        Host.Frame();
        strong.SelectAttack(2);
        Host.Frame();
        Assert.Equal(2, game.cur_attack);
        // Selecting shows the selected sprite on the chosen button and the unselected sprite on
        // the other one.
        Assert.Same(strong.ataque_selected, strong.attack_image.sprite);
        Assert.Same(normal.ataque_unselected, normal.attack_image.sprite);

        // Once the mission is done, a selection is ignored, so cur_attack stays at 2.
        game.mision_completed = true;
        normal.SelectAttack(0);
        Assert.Equal(2, game.cur_attack);
    }

    [Fact]
    public void TapStartsAnAttackThatEndsAndATouchHurtsForAMoment()
    {
        GameManager game = Level();
        Host.Frame();
        // Attack 0 costs 2.5 mana, so 10 becomes 7.5.
        Tap(Hero);
        Assert.True(Hero.atacando);
        Assert.Equal(7.5f, game.cur_mana);
        // The attack is still running at 0.43 s and has ended by 0.48 s.
        Host.Run(0.43f);
        Assert.True(Hero.atacando);
        Host.Run(0.05f);
        Assert.False(Hero.atacando);

        GameObject enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        // Touching an object tagged Enemy sets danado and the Atacado flag, and both clear within
        // 0.32 s.
        Hero.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
        Assert.True(Hero.danado && Hero.anim_player.GetBool("Atacado"));
        Host.Run(0.32f);
        Assert.False(Hero.danado || Hero.anim_player.GetBool("Atacado"));
    }

    /// <summary>
    /// Attack 1 costs 5 and attack 2 costs 10, so 10 mana drops to 0. With 9.9 mana, attack 2 is
    /// refused and the mana is left as it was. That is why the last assert expects an attack
    /// exactly when left differs from mana.
    /// </summary>
    [Theory]
    [InlineData(1, 5f, 0f)]
    [InlineData(2, 10f, 0f)]
    [InlineData(2, 9.9f, 9.9f)]
    public void AnAttackCostsManaByKindAndNeedsEnough(int attack, float mana, float left)
    {
        GameManager game = Level();
        Host.Frame();
        game.cur_attack = attack;
        game.cur_mana = mana;
        Tap(Hero);
        Assert.Equal(left, game.cur_mana, 3);
        Assert.Equal(left != mana, Hero.atacando);
    }

    [Fact]
    public void TapsAreRefusedWhileBusyHurtOrDead()
    {
        GameManager game = Level();
        Host.Frame();
        // Each of the three blocks is tried on its own: hits above zero, danado, then cur_hp at 0.
        // Mana still at 10 afterwards shows that none of the taps went through.
        Hero.hits = 1;
        Tap(Hero);
        Hero.hits = 0;
        Hero.danado = true;
        Tap(Hero);
        Hero.danado = false;
        game.cur_hp = 0;
        Tap(Hero);
        Assert.Equal(10, game.cur_mana);
        Assert.False(Hero.atacando);
    }

    [Fact]
    public void KatanaHitsHurtByAttackKindAndALethalOneRewards()
    {
        GameManager game = Level();
        InstanciadorMinions minions = Make<InstanciadorMinions>("Minions");
        EnemyScript enemy = Make<EnemyScript>("Enemy");
        // Starts at 5.5 hp so that the first two hits leave it alive and the attack-2 hit kills
        // it.
        enemy.puntos_vida = 5.5f;
        enemy.damage_popup = Prefab("Popup");
        enemy.exp_drop = Prefab("Exp");
        enemy.sangre_drop = Prefab("Blood");
        enemy.reward_drop = new[] { Prefab("Reward") };
        Collider2D katana = Make<Collider2D>("Katana");
        Host.Frame();
        // From its first frame, a live enemy moves left with velocity.x at -5.
        Assert.Equal(-5, enemy.rb_enemy.velocity.x);

        enemy.gameObject.SendMessage("OnTriggerEnter2D", katana);
        // An attack-0 hit takes 1 point, so 5.5 becomes 4.5, and it sets retroceder and the game's
        // enemy_hitted flag.
        Assert.Equal(4.5f, enemy.puntos_vida);
        Assert.True(enemy.retroceder && game.enemy_hitted);
        float x = enemy.transform.position.x;
        Host.Frame();
        // While retroceder is set, the enemy is pushed right during the next frame.
        Assert.True(enemy.transform.position.x > x);
        game.cur_attack = 1;
        enemy.gameObject.SendMessage("OnTriggerEnter2D", katana);
        // An attack-1 hit takes 1.5, so 4.5 becomes 3. The enemy is still alive, so no score is
        // given yet.
        Assert.Equal(3, enemy.puntos_vida);
        Assert.Equal(0, game.cur_score);
        game.cur_attack = 2;
        enemy.gameObject.SendMessage("OnTriggerEnter2D", katana);
        // A hit on the dead body rewards nothing more.
        enemy.gameObject.SendMessage("OnTriggerEnter2D", katana);
        Host.Frame();
        // The lethal attack-2 hit scores 100, retags the body DeadEnemy, turns its collider into a
        // trigger and starts the Die animation.
        Assert.Equal(100, game.cur_score);
        Assert.Equal("DeadEnemy", enemy.gameObject.tag);
        Assert.True(enemy.enemy_col.isTrigger && enemy.enemy_anim.GetBool("Die"));
        Assert.Equal(new[] { 4, 1, 1, 1 }, new[] { Count("Popup"), Count("Exp"), Count("Blood"), Count("Reward") });

        // A dead body at the border is removed and queues no minion.
        enemy.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Borde"));
        // The border trigger is sent to the dead body, and the minion queue stays at 0.
        Assert.Equal(0, minions.cantidad_instanciar);
    }

    [Theory]
    [InlineData(0, "100")]
    [InlineData(1, "150")]
    [InlineData(2, "300")]
    public void TheDamagePopupShowsTheHitByAttackKind(int attack, string shown)
    {
        // The figures shown are 100, 150 and 300 for attacks 0, 1 and 2, and the popup rises with
        // velocity.y at 1.5.
        GameManager game = Level();
        game.cur_attack = attack;
        DamageMostrador popup = Make<DamageMostrador>();
        Host.Frame();
        // 100 and 150 are the 1 and 1.5 points taken in the katana test, times 100.
        Assert.Equal(shown, popup.damage_text.text);
        Assert.Equal(1.5f, popup.rb_text.velocity.y);
    }

    [Fact]
    public void AnEnemyTouchHurtsTheHeroAndALiveOneAtTheBorderQueuesAMinion()
    {
        GameManager game = Level();
        InstanciadorMinions minions = Make<InstanciadorMinions>("Minions");
        EnemyScript enemy = Make<EnemyScript>("Enemy");
        Host.Frame();
        enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Hero.gameObject));
        // An enemy's contact takes 0.5 hp from the hero, so 10 becomes 9.5. The enemy's collider
        // turns into a trigger and atacando is set.
        Assert.Equal(9.5f, game.cur_hp);
        Assert.True(enemy.enemy_col.isTrigger && enemy.atacando);

        enemy.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Borde"));
        // Unlike a dead body, a live enemy at the border adds one to the minion queue.
        Assert.Equal(1, minions.cantidad_instanciar);
        Host.Frame();
        // The enemy is gone after the next frame; the destroyed object tests as false.
        Assert.False(enemy);
    }

    [Fact]
    public void TheBossWalksRecoilsTakesHitsDiesAndPosesWhenTheHeroDies()
    {
        GameManager game = Level();
        Boss3Behaviour boss = Make<Boss3Behaviour>("Enemy");
        // poder_ataque 4 with no defence gives a contact cost of 4 / 4 = 1 hp, which matches the
        // quarter rule tested in CalcularDMG.
        boss.poder_ataque = 4;
        boss.puntos_vida = 4;
        boss.exp_drop = Prefab("Exp");
        boss.reward_drop = new[] { Prefab("Reward") };
        Host.Frame();
        Assert.Equal(-5, boss.rb_boss3.velocity.x);

        boss.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Hero.gameObject));
        Host.Frame();
        Assert.Equal(9, game.cur_hp);
        // After hitting the hero, the boss recoils with velocity.x at 12.5, and it walks left at
        // -5 again within 0.5 s.
        Assert.Equal(12.5f, boss.rb_boss3.velocity.x);
        Host.Run(0.5f);
        Assert.Equal(-5, boss.rb_boss3.velocity.x);

        boss.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Katana"));
        Host.Frame();
        // An attack-0 katana hit pushes the boss back harder, with velocity.x at 15.
        Assert.Equal(15, boss.rb_boss3.velocity.x);
        game.cur_attack = 2;
        boss.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Katana"));
        boss.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Katana"));
        Host.Frame();
        // The two attack-2 hits finish the 4 hp. The boss stops, plays its dead animation and
        // drops one exp orb and one reward.
        Assert.True(boss.die && boss.boss3_anim.GetBool("dead"));
        Assert.Equal(0, boss.rb_boss3.velocity.x);
        Assert.Equal(new[] { 1, 1 }, new[] { Count("Exp"), Count("Reward") });

        // When the hero's hp reaches 0, the boss sets win and plays its win pose.
        game.cur_hp = 0;
        Host.Frame();
        Assert.True(boss.win && boss.boss3_anim.GetBool("win"));
    }

    [Fact]
    public void TheBossIsRespawnedOnceItsInstanceIsDestroyed()
    {
        // Needs no level. The spawner has one boss within 0.1 s, and a new instance replaces a
        // destroyed one within another 0.1 s.
        InstanciadorBoss spawner = Make<InstanciadorBoss>();
        spawner.boss_prefab = Prefab("Boss");
        Host.Run(0.1f);
        GameObject first = GameObject.FindGameObjectWithTag("Boss");
        Assert.Equal(1, Count("Boss"));
        UnityEngine.Object.Destroy(first);
        Host.Run(0.1f);
        Assert.Equal(1, Count("Boss"));
        Assert.NotSame(first, GameObject.FindGameObjectWithTag("Boss"));
    }

    [Fact]
    public void TheMountedBossPlaysOneOfAttackOrHurtAndDies()
    {
        BossEnemy2 boss = Make<BossEnemy2>();
        // Both flags are set at once. Attack wins and hurt is cleared, so only one of the two
        // animations plays.
        boss.attack = true;
        boss.hurt = true;
        Host.Frame();
        Assert.True(boss.boss_anim.GetBool("Attack"));
        Assert.False(boss.hurt || boss.boss_anim.GetBool("Hurt"));
        // The attack animation has ended by 0.4 s.
        Host.Run(0.4f);
        Assert.False(boss.attack || boss.boss_anim.GetBool("Attack"));

        boss.hurt = true;
        boss.is_dead = true;
        Host.Frame();
        // With is_dead set, the death flag goes to both animators, the rider's and the horse's,
        // and the hurt flag is raised as well.
        Assert.True(boss.boss_anim.GetBool("Hurt") && boss.boss_anim.GetBool("IsDead") && boss.caballo_anim.GetBool("IsDead"));
    }

    [Fact]
    public void QueuedMinionsSpawnRunRightAndLeaveAtTheBorder()
    {
        GameManager game = Level();
        InstanciadorMinions spawner = Make<InstanciadorMinions>("Minions");
        spawner.minion_prefab = Make<MinionScript>("Minion", prefab: true).gameObject;
        // Both queued minions appear within 0.05 s. Each runs right with velocity.x at 2.5 and
        // spawns right of x = 0.
        spawner.cantidad_instanciar = 2;
        Host.Run(0.05f);
        GameObject[] minions = GameObject.FindGameObjectsWithTag("Minion");
        Assert.Equal(2, minions.Length);
        MinionScript minion = minions[0].GetComponent<MinionScript>();
        Assert.Equal(2.5f, minion.rb_miniom.velocity.x);
        Assert.True(minion.transform.position.x > 0);

        game.mision_completed = true;
        Host.Frame();
        // Once the mission is done, minions run three times as fast: 2.5 becomes 7.5.
        Assert.Equal(7.5f, minion.rb_miniom.velocity.x);
        minion.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("Borde"));
        Host.Frame();
        // The border removes only the minion that touched it, so one of the two remains.
        Assert.Equal(1, Count("Minion"));
    }

    [Fact]
    public void EnemiesSpawnUpToTheMaximumAndDifficultyRisesEveryMinute()
    {
        // The first enemy appears between 1.45 s and 1.55 s. There is no second one before the
        // minute mark, when dificultad rises to 1 and a second enemy is allowed.
        GameManager game = Level();
        InstanciadorEnemigosV2 spawner = Make<InstanciadorEnemigosV2>();
        spawner.enemigos = new[] { Prefab("Enemy"), Prefab("Enemy") };
        Host.Run(1.45f);
        Assert.Equal(0, Count("Enemy"));
        Host.Run(0.1f);
        Assert.Equal(1, Count("Enemy"));
        Host.Run(58.3f);
        Assert.Equal(1, Count("Enemy"));
        Assert.Equal(0, game.dificultad);
        Host.Run(1.8f);
        Assert.Equal(1, game.dificultad);
        Assert.Equal(2, Count("Enemy"));
        // Past the last enemy kind the maximum stops rising.
        Host.Run(60f);
        Assert.Equal(2, game.dificultad);
        Assert.Equal(2, spawner.max_enemies);

        // A range wider than 5 drops its oldest kinds.
        spawner.max_enemies = 7;
        Host.Run(0.05f);
        Assert.Equal(2, Private<int>(spawner, "min_enemy"));
    }

    [Fact]
    public void ObjectsSpawnAtFixedTimesOrAtRandomTimesUntilTheMissionEnds()
    {
        GameManager game = Level();
        InstanciadorObjetos rocks = Make<InstanciadorObjetos>();
        // Rocks use fixed timing and none have appeared by 2.45 s.
        rocks.object_prefab = new[] { Prefab("Rock") };
        InstanciadorObjetos leaves = Make<InstanciadorObjetos>();
        leaves.object_prefab = new[] { Prefab("Leaf") };
        leaves.random_timing = true;
        // With min_timing and max_timing both at 1, the random leaf timing is one per second, so
        // there are two leaves by 2.45 s.
        leaves.min_timing = leaves.max_timing = 1;
        Host.Run(2.45f);
        Assert.Equal(new[] { 0, 2 }, new[] { Count("Rock"), Count("Leaf") });
        Host.Run(0.1f);
        // After the mission is marked done, 2.5 more seconds end with two rocks and still two
        // leaves.
        game.mision_completed = true;
        Host.Run(2.5f);
        Assert.Equal(new[] { 2, 2 }, new[] { Count("Rock"), Count("Leaf") });
    }

    [Fact]
    public void AnOrbFliesToTheBarAndAFullBarRaisesTheLevelKeepingTheRest()
    {
        GameManager game = Level();
        // The Exp-Bar object is where the orbs fly; the first orb starts 10 units away at speed
        // 10.
        Make<Transform>("Exp-Bar").position = new Vector3(-4, 6, 0);
        OrbsBehaviour orb = Make<OrbsBehaviour>("Exp");
        orb.speed = 10;
        orb.exp_text = Make<ExpMostrador>("Popup", prefab: true).gameObject;
        orb.transform.position = new Vector3(3, 0, 0);
        OrbsBehaviour other = Make<OrbsBehaviour>("Exp");
        other.exp_text = Make<ExpMostrador>("Popup", prefab: true).gameObject;
        other.exp_otorgada = 5;
        Host.Frame();
        game.cur_exp_player = 1.5f;
        UnityEngine.Object.Destroy(other.gameObject);
        Host.Frame();
        // Each orb's popup shows its exp: 2 for the first orb, which keeps the default value, and
        // 5 for the other.
        Assert.Equal(new[] { "2", "5" }, GameObject.FindGameObjectsWithTag("Popup").Select(p => p.GetComponent<ExpMostrador>().exp_text.text));
        Host.Run(3f);
        Assert.False(orb);
        // The exp is 1.5 + 2 = 3.5, which passes the first threshold of 2. The level becomes 1,
        // one extra point is given and 1.5 is carried over.
        Assert.Equal(1, game.player_level);
        Assert.Equal(1, game.extra_points);
        Assert.Equal(1.5f, game.cur_exp_player);
    }

    [Fact]
    public void ItemOrbsBringPotionsAndAPotionRestoresAQuarter()
    {
        GameManager game = Level();
        // ManaPoint and HpPoint are the targets of the two item kinds; item_code 1 is the hp kind.
        Make<Transform>("ManaPoint").position = new Vector3(-6, 5, 0);
        Make<Transform>("HpPoint").position = new Vector3(-5, 5, 0);
        OrbsItemBehaviour mana = Make<OrbsItemBehaviour>();
        mana.speed = 10;
        OrbsItemBehaviour hp = Make<OrbsItemBehaviour>();
        hp.speed = 10;
        hp.item_code = 1;
        Host.Run(3f);
        Assert.False(mana || hp);
        // Each orb that arrives adds one potion to the one that Level starts with.
        Assert.Equal(2, game.mana_potion);
        Assert.Equal(2, game.hp_potion);

        game.cur_mana = 4;
        game.cur_hp = 5;
        game.UsarMana();
        game.UsarHPpot();
        // A potion restores a quarter of the maximum of 10: mana goes from 4 to 6.5, hp from 5 to
        // 7.5, and one mana potion is used.
        Assert.Equal(6.5f, game.cur_mana);
        Assert.Equal(7.5f, game.cur_hp);
        Assert.Equal(1, game.mana_potion);
    }

    [Fact]
    public void PotionsAreRefusedAtFullAndWhenNoneAreLeft()
    {
        GameManager game = Level();
        Host.Frame();
        game.UsarMana();
        game.UsarHPpot();
        // At full mana and hp, no potion is used. With no potions left, nothing is restored.
        Assert.Equal(new[] { 1, 1 }, new[] { game.mana_potion, game.hp_potion });
        game.cur_mana = game.cur_hp = 5;
        game.mana_potion = game.hp_potion = 0;
        game.UsarMana();
        game.UsarHPpot();
        Assert.Equal(new[] { 5f, 5f }, new[] { game.cur_mana, game.cur_hp });
    }

    [Fact]
    public void PointsSetTheStatsAndTheHudShowsThem()
    {
        GameManager game = Level();
        Host.Frame();
        game.puntos_ataque = 10;
        game.Puntos_salud = 40;
        game.Puntos_inteligencia = 40;
        game.cur_hp = 5.5f;
        game.cur_score = 300;
        game.dificultad = 2;
        game.cur_exp_player = 1;
        Host.Frame();
        // Ten attack points give an attack_damage of 2.7427.
        Assert.Equal(2.7427f, game.attack_damage, 4);
        Assert.Equal(11, game.max_hp);
        Assert.Equal(11, game.max_mana);
        // 40 points each raise max_hp and max_mana to 11. The hp bar is 5.5 / 11 = 0.5 and the exp
        // bar is 1 / 2 = 0.5, where 2 is the threshold for level 0.
        Assert.Equal(0.5f, game.hp_bar.fillAmount);
        Assert.Equal(0.5f, game.exp_bar.fillAmount);
        Assert.Equal("300", game.score_txt.text);
        Assert.Equal("Nvl: 0", game.level_txt.text);
        Assert.Equal("1", game.hp_text.text);
        Assert.Equal("Dificultad : x 2", game.text_dificultad.text);
    }

    [Theory]
    [InlineData(6, 9f)]
    [InlineData(2, 9.75f)]
    public void AContactCostsAQuarterOfTheAttackPastDefenceAndAtLeastAQuarter(float attack, float hp)
    {
        // The cost is (attack - defence) / 4 with a floor of 0.25. Attack 6 against defence 2
        // costs 1, so hp is 9. Attack 2 costs 0, so the floor applies and hp is 9.75.
        GameManager game = Level();
        Host.Frame();
        game.puntos_defensa = 2;
        game.CalcularDMG(attack);
        Assert.Equal(hp, game.cur_hp);
    }

    [Fact]
    public void PointsAreSpentOnTheGameOverAndPausePanels()
    {
        GameManager game = Level();
        PanelGameOver over = Make<PanelGameOver>();
        PanelPausa pause = Make<PanelPausa>();
        Host.Frame();
        game.extra_points = 2;
        Host.Frame();
        // Extra points show the alarm and the stat buttons on both panels.
        Assert.True(over.extrapoints_alarm.activeSelf && over.botones_subir_stats[0].activeSelf && pause.botones_subir_stats[0].activeSelf);

        // Code 0 on the game-over panel buys attack, and code 3 on the pause panel buys
        // intelligence, which that panel shows as puntos_stamina. Once both points are spent, the
        // alarm and the buttons are hidden again.
        over.SubirStats(0);
        pause.SubirStats2(3);
        Host.Frame();
        Assert.Equal(new[] { 1f, 1f }, new[] { game.puntos_ataque, game.Puntos_inteligencia });
        Assert.Equal("1", over.text_pts_ataque.text);
        Assert.Equal("1", pause.puntos_stamina.text);
        Assert.False(over.extrapoints_alarm.activeSelf || over.botones_subir_stats[0].activeSelf || pause.botones_subir_stats[0].activeSelf);

        // The two methods switch between the attributes panel and the main panel, so exactly one
        // of them is active.
        over.ActivarAtributos();
        Assert.True(over.panel_atributos.activeSelf && !over.panel_principal.activeSelf);
        over.RegresarPrincipal();
        Assert.True(!over.panel_atributos.activeSelf && over.panel_principal.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NoPointOrAnUnknownCodeBuysNothing(bool pause)
    {
        GameManager game = Level();
        Action<int> spend = pause ? Make<PanelPausa>().SubirStats2 : Make<PanelGameOver>().SubirStats;
        Host.Frame();
        // With no point, code 1 buys no defence.
        spend(1);
        Assert.Equal(0, game.puntos_defensa);
        game.extra_points = 1;
        // The unknown code 4 keeps the point. Code 1 then spends it on defence, so code 2 finds no
        // point left and health stays at 0.
        spend(4);
        Assert.Equal(1, game.extra_points);
        spend(1);
        spend(2);
        Assert.Equal(new[] { 1f, 0f }, new[] { game.puntos_defensa, game.Puntos_salud });
    }

    [Fact]
    public void PauseStopsTheClockUntilResumedAndNotAfterTheMission()
    {
        GameManager game = Level();
        Host.Frame();
        game.cur_mana = 5;
        // While paused, a second of clock gives no mana, the pause panel replaces the game panel
        // and Time.timeScale is 0.
        game.PauseGame();
        Host.Run(1f);
        Assert.Equal(5, game.cur_mana);
        Assert.True(game.panel_pause.activeSelf && !game.panel_juego.activeSelf);
        game.ClosePause();
        Host.Run(1f);
        // After resuming, one second restores about 1 mana.
        Assert.Equal(6, game.cur_mana, 1);
        Assert.True(!game.panel_pause.activeSelf && game.panel_juego.activeSelf);

        game.mision_completed = true;
        // After the mission, PauseGame leaves timeScale at 1.
        game.PauseGame();
        Assert.Equal(1, Time.timeScale);
    }
}
