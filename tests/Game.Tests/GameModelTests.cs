using System.Collections.Generic;
using System.Linq;
using BlastBall;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GameModelTests
	{
		public GameModelTests()
		{
			Fresh.Start();
		}

		// Records the missions the game reports for the level group it is given.
		class Missions : MissionsDelegate
		{
			public int group;
			public List<MissionType> done = new List<MissionType>();
			public bool MissionCompleted(MissionType m) { return done.Contains(m); }
			public void DidCompleteMission(MissionType m, int info) { done.Add(m); }
			public int Levels { get { return 0; } }
			public int LevelGroup { get { return group; } }
			public bool JustAdvanced { get { return false; } }
			public bool FirstGame { get { return false; } }
		}

		// A Go game as TableScript starts it (no boosts: every slot -2), then a known board from a
		// seeded layout: squares on every cell but (0,3), (1,0), (2,3), (3,1), and no orbs.
		static GameSession NewGame(Missions missions, GameMode mode = GameMode.Go)
		{
			new GameObject("GameCenterController").AddComponent<GameCenterController>();
			var table = new GameObject("TableScript");
			table.SetActive(false);
			table.AddComponent<TableScript>();
			AccSession.SetLocalUser();
			var game = new GameSession();
			game.Reset(mode, new int[] { -2, -2, -2, -2, -2, -2 }, missions);
			if (mode != GameMode.Go) return game;
			game.GenerateRandomPosition(new System.Random(3));
			return game;
		}

		// Time passes as in TableScript.Update: timed events fire, then the queue is drained.
		static List<AppEventType> Run(GameSession game, float seconds)
		{
			var seen = new List<AppEventType>();
			for (float t = 0; t < seconds; t += 1f / 60) {
				game.Update(1f / 60);
				for (AppEvent e; (e = game.GetEvent()) != null; ) seen.Add(e.Type);
			}
			return seen;
		}

		static void Set(GameSession game, OrbType type, params int[] cells)
		{
			for (int i = 0; i < cells.Length; i += 2) game.GetOrb(cells[i], cells[i + 1]).Set(type, OrbFeature.None);
		}

		static bool Place(GameSession game, OrbType type, OrbFeature feature, int line, int column)
		{
			game.currentOrb.Set(type, feature);
			bool placed = game.PlaceOrb(line, column);
			Run(game, 2);
			return placed;
		}

		// The first slide the game allows, released as TableScript does.
		static void Slide(GameSession game)
		{
			int[] steps = { -1, 0, 0, 1, 1, 0, 0, -1 };
			for (int i = 0; i < 16; i++) {
				for (int d = 0; d < 8; d += 2) {
					if (game.GetSquare(i / 4, i % 4) == null) continue;
					bool moved = game.CanPush(i / 4, i % 4, i / 4 + steps[d], i % 4 + steps[d + 1]) > 0 && game.UpdateMove();
					game.ClearMoves();
					if (moved) { Run(game, 2); return; }
				}
			}
			Assert.Fail("no slide");
		}

		// A turn: a plain orb in the first empty slot, then a slide.
		static void PlayTurn(GameSession game)
		{
			int slot = Enumerable.Range(0, 64).First(i => game.GetOrb(i / 8, i % 8) != null && game.GetOrb(i / 8, i % 8).IsEmpty);
			Assert.True(Place(game, game.Turns % 2 == 0 ? OrbType.Black : OrbType.White, OrbFeature.None, slot / 8, slot % 8));
			if (!game.IsOver) Slide(game);
		}

		[Fact]
		public void AGoGameScoresRowsRewindsAMoveAndEndsWhenTheOrbsRunOut()
		{
			var game = NewGame(new Missions());
			Assert.Equal(25, game.TurnsLeftInt());

			// One orb finishes a row and a column: 50 each, twice for the combo, and two rows in a
			// turn raise the multiplier. The ends go, the middles turn special.
			Set(game, OrbType.Black, 0, 0, 0, 1, 0, 2, 0, 3, 1, 4, 2, 4, 3, 4, 4, 4);
			Assert.True(Place(game, OrbType.Black, OrbFeature.None, 0, 4));
			Assert.Equal(200, game.Score);
			Assert.Equal(2, game.Multiplier);
			Assert.True(game.GetOrb(0, 0).IsEmpty && game.GetOrb(0, 4).IsEmpty && game.GetOrb(4, 4).IsEmpty);
			Assert.True(game.GetOrb(0, 2).IsSpecial && game.GetOrb(2, 4).IsSpecial && game.GetOrb(1, 4).IsNormal);
			Assert.False(game.PlaceOrb(7, 7));
			Slide(game);

			// A clockwise quarter turn moves the top-left orb to the top right.
			game.RotateSquare(game.GetSquareId(1, 2), 1);
			Assert.True(game.GetOrb(2, 5).IsSpecial && game.GetOrb(2, 4).Type == OrbType.Black);

			// The next row scores with the multiplier; Rewind takes the whole move back.
			Set(game, OrbType.White, 5, 0, 5, 1, 5, 2, 5, 3);
			Assert.True(Place(game, OrbType.White, OrbFeature.None, 5, 4));
			Assert.Equal(300, game.Score);
			game.Rewind(false);
			Assert.Equal(200, game.Score);
			Assert.Equal(2, game.Rows);
			Assert.Equal(GameSession.Phase.PlaceOrb, game.phase);
			Assert.True(game.GetOrb(5, 4).IsEmpty);
			Assert.All(new[] { 0, 1, 2, 3 }, c => Assert.Equal(OrbType.White, game.GetOrb(5, c).Type));

			// Rewinding a slide puts the squares back, with the restrictions of the slide before.
			Assert.True(Place(game, OrbType.Black, OrbFeature.None, 7, 7));
			Slide(game);
			game.Rewind(false);
			Assert.Equal(GameSession.Phase.SlideSquare, game.phase);
			Assert.Equal(1, game.Turns);
			Assert.Equal(0, game.GetSquareId(0, 1));
			Assert.True(game.GetSquare(0, 3).lastMove.IsSameAs(Direction.Right) && game.GetSquare(1, 1).lastMove.IsSameAs(Direction.None));
			Slide(game);

			while (!game.IsOver) PlayTurn(game);
			Assert.Equal(EndType.Complete, game.GetEndType());
			Assert.Equal(25, game.Turns);
			game.FinishGame(false, false);
			Assert.Contains(AppEventType.EndGame, Run(game, 2));
		}

		// The tutorials play their layouts with their own orbs: each scripted slide of the first
		// blasts a row; in the second each row leaves the special its next step taps.
		[Fact]
		public void TheTutorialScriptsBlastTheirRows()
		{
			var game = NewGame(new Missions(), GameMode.ClassicTutorial1);
			int[] script = { 1, 1, 2, 0, 5, 6, 3, 0, 2, 1, 1, 0 };
			for (int i = 0; i < script.Length; i += 4) {
				Assert.True(Place(game, game.currentOrb.Type, OrbFeature.None, script[i], script[i + 1]));
				Assert.True(game.CanPush(script[i + 2], script[i + 3], script[i + 2], script[i + 3] + 1) > 0 && game.UpdateMove());
				Run(game, 3);
			}
			Assert.Equal(4, game.Rows);

			game.Reset(GameMode.ClassicTutorial2, new int[] { -2, -2, -2, -2, -2, -2 }, new Missions());
			Assert.True(Place(game, game.currentOrb.Type, OrbFeature.None, 1, 1));
			Assert.True(game.GetOrb(1, 3).IsSpecial && game.GetOrb(1, 3).Type == OrbType.White);
			Assert.True(game.DidTapOrb(1, 3));
			Run(game, 1);
			game.RotateSquare(game.GetSquareId(2, 2), 3);
			Run(game, 3);
			Assert.True(game.GetOrb(4, 4).IsSpecial && game.GetOrb(4, 4).Type == OrbType.Black);
			Assert.True(game.DidTapOrb(4, 4));
			Run(game, 1);
			Assert.True(game.ChangeOrbColor(4, 3));
			Run(game, 3);
			Assert.True(game.GetOrb(4, 3).IsSpecial && game.GetOrb(4, 3).Type == OrbType.White);
			Assert.True(game.DidTapOrb(4, 3));
			Run(game, 1);
			game.RotateSquare(game.GetSquareId(1, 2), 1);
			Assert.True(game.CanPush(3, 1, 2, 1) > 0 && game.UpdateMove());
			Run(game, 3);
			Assert.True(game.GetOrb(4, 5).IsSpecial && game.DidTapOrb(4, 5));
			Run(game, 1);
			Assert.True(game.ChangeOrbColor(4, 6));
			Run(game, 3);
			Assert.Equal(5, game.Rows);
		}

		[Theory]
		[InlineData(0, 0, 0, 1)]
		[InlineData(0, 0, 1, 0)]
		[InlineData(0, 0, 1, 1)]
		[InlineData(0, 7, 1, -1)]
		public void FiveInARowIsFoundInEveryDirectionAndGrayMatches(int line, int column, int lineStep, int columnStep)
		{
			var table = new Table();
			for (int i = 0; i < 4; i++) table.SetMarble(new Position(line + i * lineStep, column + i * columnStep), OrbType.White);
			Assert.Equal(0, table.SearchForRows(null, false, true));
			table.SetMarble(new Position(line + 4 * lineStep, column + 4 * columnStep), OrbType.Gray);
			Assert.Equal(1000, table.SearchForRows(null, false, true));
		}

		[Fact]
		public void APushChainStopsAtTheBorderOrAScrewedSquareAndCannotComeStraightBack()
		{
			// A new table fills lines 0 to 2; line 3 is empty.
			var table = new Table();
			int top = table.squareId[0, 1];
			Assert.Equal(1, table.CanPush(top, Direction.Down, 3, 0));
			Assert.All(table.squareMoves.Take(3), m => Assert.True(m.distance == 1 && m.endOfMove));
			SquareMove move = table.squareMoves[0];
			table.UpdateMoves(null);
			Assert.Equal(top, table.squareId[1, 1]);
			Assert.Equal(-1, table.squareId[0, 1]);
			Assert.Equal(0, table.CanPush(top, Direction.Up, 1, 0));
			Assert.True(table.GetSquare(top).IsBlocked);
			table.MoveSquare(move.Opposite(), false);
			Assert.Equal(top, table.squareId[0, 1]);

			// A gap, a square, a gap: the pusher goes two, the square it meets one.
			table = new Table();
			table.PlaceSquare(table.squareId[1, 1], 3, 0);
			Assert.Equal(2, table.CanPush(table.squareId[0, 1], Direction.Down, 3, 0));

			table = new Table();
			table.SetMarble(new Position(2, 2), OrbType.Black, OrbFeature.Screw);
			Assert.Equal(0, table.CanPush(table.squareId[0, 1], Direction.Down, 1, 0));
			Assert.Equal(Square.State.ScrewBlocked, table.GetSquare(new Position(1, 1)).GetState());
		}

		[Fact]
		public void TheMultiplierStopsAtFiveOrAtSixWithTheSixTimesBoost()
		{
			var game = NewGame(new Missions());
			game.Reset(GameMode.Go, new int[] { 7, -2, -2, -2, -2, -2 }, new Missions());	// the Multiplier Maximizer
			game.UpdateMultiplier(6);
			Assert.Equal(5, game.Multiplier);
			game.Reset(GameMode.Go, new int[] { 9, -2, -2, -2, -2, -2 }, new Missions());	// the 6x Multiplier
			game.UpdateMultiplier(6);
			Assert.Equal(6, game.Multiplier);
		}

		[Fact]
		public void ABombCountsDownEachTurnAndEndsTheGameAtZero()
		{
			var game = NewGame(new Missions());
			Assert.True(Place(game, OrbType.Black, OrbFeature.Bomb, 7, 7));
			Orb bomb = game.GetOrb(7, 7);
			Assert.Equal(Orb.BombTurns, bomb.Counter);
			Slide(game);
			for (int left = Orb.BombTurns - 1; left > 0; left--) {
				Assert.Equal(left, bomb.Counter);
				Assert.False(game.IsOver);
				PlayTurn(game);
			}
			Assert.Equal(0, bomb.Counter);
			Assert.Equal(EndType.Bomb, game.GetEndType());
			Assert.NotNull(game.GetBombPos());
		}

		[Fact]
		public void AFullBoardEndsTheGameWithFillup()
		{
			var game = NewGame(new Missions());
			// Colours alternate along each line and in pairs of lines: no row anywhere, even after a sideways slide.
			var spots = Enumerable.Range(0, 64).Where(i => game.GetOrb(i / 8, i % 8) != null).ToList();
			System.Func<int, OrbType> colour = i => (i / 16 + i % 8) % 2 == 0 ? OrbType.Black : OrbType.White;
			foreach (int i in spots.Skip(1)) Set(game, colour(i), i / 8, i % 8);
			Assert.True(Place(game, colour(spots[0]), OrbFeature.None, spots[0] / 8, spots[0] % 8));
			Assert.True(game.CanPush(0, 2, 0, 3) > 0 && game.UpdateMove());
			Run(game, 2);
			Assert.Equal(EndType.Fillup, game.GetEndType());
		}

		[Fact]
		public void APowerSquareScoresEachTurnAndCountsForHoldingItThreeTurns()
		{
			var missions = new Missions { group = (int)MissionType.HoldSquare3Turns / 3 };
			var game = NewGame(missions);
			Set(game, OrbType.White, 6, 0, 6, 1, 7, 0);
			Assert.True(Place(game, OrbType.White, OrbFeature.None, 7, 1));
			Assert.Equal(2, game.GetSquare(3, 0).GetPowerSquareType(null));
			for (int turn = 1; turn <= 3; turn++) {
				Assert.DoesNotContain(MissionType.HoldSquare3Turns, missions.done);
				int score = game.Score;
				if (turn > 1) PlayTurn(game); else Slide(game);
				Assert.Equal(score + 30, game.Score);
			}
			Assert.Contains(MissionType.HoldSquare3Turns, missions.done);
		}
	}
}
