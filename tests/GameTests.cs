using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static (Time, Camera.main, MainLogic.m_Instance): one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a fresh scene in the example host and plays it with the host's typed commands.
public class GameTests
{
	static Host Play(params string[] commands)
	{
		Host host = new Host();
		foreach (string command in commands)
		{
			host.Command(command);
		}
		return host;
	}

	static string Input(Host host)
	{
		return Host.Shown(host.Game.lbInput);
	}

	static IOrderedEnumerable<string> Messages(MainLogic game)
	{
		return game.lbMsg.Select(label => label.text).Where(text => text != null).OrderBy(text => text);
	}

	// The jobs

	[Fact]
	public void StartShowsTheKeysAndTheTitleWithBlankDisplays()
	{
		MainLogic game = Play().Game;
		Assert.Equal(Enumerable.Range(0, 10).Select(digit => digit.ToString()), game.m_NumberItem.Select(key => key.spNum.spriteName));
		Assert.True(game.goTitle.activeSelf);
		Assert.False(game.goResult.activeSelf);
		Assert.All(new[] { game.lbMaxNum, game.lbMinNum, game.lbTargetNum, game.lbInput }, display => Assert.Equal("", Host.Shown(display)));
	}

	[Fact]
	public void DigitKeysAppendUpToTwoDigits()
	{
		Host host = Play("4", "2", "7");
		Assert.Equal("42", Input(host));
		Assert.Equal(42, host.Game.lbInput.CurrentNum);
	}

	[Fact]
	public void BackspaceDropsTheLastDigitThenClears()
	{
		Host host = Play("4", "2", "back");
		Assert.Equal("4", Input(host));
		host.Command("back");
		Assert.Equal("", Input(host));
	}

	[Fact]
	public void RandomPicksFromOneToNinetyNineThenInsideTheRange()
	{
		Host host = Play("random");
		int picked = host.Game.lbInput.CurrentNum;
		Assert.InRange(picked, 1, 99);
		Assert.Equal(picked.ToString(), Input(host));
		host = Play("5", "0", "sure", "3", "0", "sure", "7", "0", "sure", "random");
		Assert.InRange(host.Game.lbInput.CurrentNum, 31, 69);
	}

	[Fact]
	public void APickedNumberStaysWhenADigitFollowsAndBecomesTheSecret()
	{
		Host host = Play("random");
		while (Input(host).Length < 2)
		{
			host.Command("random");
		}
		string picked = Input(host);
		host.Command("5");
		Assert.Equal(picked, Input(host));
		host.Command("sure");
		Assert.Equal("100", Host.Shown(host.Game.lbMaxNum));
		Assert.Equal("0", Host.Shown(host.Game.lbMinNum));
		host.Command(picked.Substring(0, 1));
		host.Command(picked.Substring(1));
		host.Command("sure");
		Assert.Equal(picked, Host.Shown(host.Game.lbTargetNum));
	}

	[Fact]
	public void ConfirmSetsTheSecretNarrowsTheRangeAndEndsOnTheHit()
	{
		Host host = Play("3", "7", "sure");
		MainLogic game = host.Game;
		Assert.False(game.goTitle.activeSelf);
		Assert.Equal("", Input(host));
		host.Command("5");
		host.Command("0");
		host.Command("sure");
		host.Command("2");
		host.Command("0");
		host.Command("sure");
		Assert.Equal("50", Host.Shown(game.lbMaxNum));
		Assert.Equal("20", Host.Shown(game.lbMinNum));
		host.Command("6");
		host.Command("0");
		host.Command("sure");
		Assert.Equal("", Input(host));
		Assert.Equal("50", Host.Shown(game.lbMaxNum));
		host.Command("3");
		host.Command("7");
		host.Command("sure");
		Assert.Equal("37", Host.Shown(game.lbTargetNum));
		Assert.Equal("", Host.Shown(game.lbMaxNum));
		Assert.True(game.goResult.activeSelf);
		Assert.StartsWith("laugh", host.Sound.ac.clip.name);
		Assert.True(host.Sound.ac.isPlaying);
		host.Command("4");
		Assert.Equal("37", Input(host));
	}

	[Fact]
	public void ResetStartsANewGame()
	{
		Host host = Play("1", "sure", "1", "sure", "reset");
		MainLogic game = host.Game;
		Assert.True(game.goTitle.activeSelf);
		Assert.False(game.goResult.activeSelf);
		Assert.Equal("", Host.Shown(game.lbTargetNum));
		host.Command("5");
		Assert.Equal("5", Input(host));
	}

	[Fact]
	public void TheWheelStopsOnASectorAndSettlesItsType()
	{
		Host host = Play("wheel", "drag 100 0 640 600", "wait 12");
		MainLogic game = host.Game;
		float angle = host.Wheel.transform.localEulerAngles.z;
		int sector = game.CheckPosition(angle > 180 ? angle - 360 : angle);
		int type = (int)host.Wheel.TypeArray[sector].mZhuanPanType;
		Assert.NotEqual(0f, angle);
		Assert.Equal("Ui_JP_0" + (type + 1), host.Wheel.SpriteArray[sector].spriteName);
		Assert.Equal("UI_JieSuan_0" + (type + 1), game.spJieSuanTouXiang.spriteName);
		Assert.Equal("UI_JieSuan_0" + (type + 1) + "_ziti", game.spJieSuanWenZi.spriteName);
		Assert.Equal("drink" + type, host.Sound.jsac.clip.name);
		string[] messages = new[] { ConstString.Change, ConstString.TwoGlass, ConstString.OneGlass, ConstString.Zero }[type];
		Assert.Equal(messages.OrderBy(text => text), Messages(game));
		Assert.Equal(0.2f, host.Wheel.widZhuanPan.alpha);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ResetDuringASpinRestoresTheTimeScale()
	{
		Play("wheel", "drag 100 0 640 600", "wait 2", "reset");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OpenHeUIShowsTheOneGlassSettlement()
	{
		MainLogic game = Play("he").Game;
		Assert.Equal(ConstString.OneGlass.OrderBy(text => text), Messages(game));
		Assert.Equal(0.2f, game.HeBGWidget.alpha);
		Assert.True(game.goJieSuan.activeSelf);
		Assert.Equal("UI_JieSuan_03", game.spJieSuanTouXiang.spriteName);
	}

	[Fact]
	public void RulesOpenAndClose()
	{
		Host host = Play("rules");
		Assert.True(host.Game.goGuiZe.activeSelf);
		host.Command("close");
		Assert.False(host.Game.goGuiZe.activeSelf);
	}

	[Fact]
	public void TheViewportFollowsItsCorners()
	{
		Host host = Play();
		host.Run(0.1f);
		Assert.Equal(new Rect(200f / 1280, 220f / 720, 300f / 1280, 300f / 720), host.Viewport.rect);
		Assert.Equal(300f / 720, host.Viewport.orthographicSize);
	}

	// The rules the jobs rest on

	[Fact]
	public void CheckPositionMapsTheSectorEdges()
	{
		MainLogic game = Play().Game;
		Assert.Equal(7, game.CheckPosition(-15f));
		Assert.Equal(0, game.CheckPosition(-14.9f));
		Assert.Equal(0, game.CheckPosition(30f));
		Assert.Equal(1, game.CheckPosition(76f));
		Assert.Equal(2, game.CheckPosition(122f));
		Assert.Equal(3, game.CheckPosition(166f));
		Assert.Equal(4, game.CheckPosition(180f));
		Assert.Equal(4, game.CheckPosition(-149f));
		Assert.Equal(5, game.CheckPosition(-104.5f));
		Assert.Equal(6, game.CheckPosition(-60f));
		Assert.Equal(0, game.CheckPosition(-180f));
	}

	[Fact]
	public void ADragOfTwentyOrLessDoesNotSpin()
	{
		Host host = Play("wheel", "drag 20 -20 640 600");
		Assert.Equal(0f, host.Wheel.transform.localEulerAngles.z);
		Assert.True(host.Wheel.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ConfirmWithEmptyInputOrZeroDoesNothing()
	{
		foreach (Host host in new[] { Play("sure"), Play("0", "sure") })
		{
			Assert.True(host.Game.goTitle.activeSelf);
			Assert.Equal("", Host.Shown(host.Game.lbMaxNum));
		}
	}
}
