/*
 * Models the puzzle board as a 4x4 grid of slots holding 12 movable squares of 2x2 orbs each, so
 * the orbs form an 8x8 grid. squareId and each Square's position describe the same layout, and
 * PlaceSquare keeps them in step. CanPush works out a turn's slides and records the push chain in
 * squareMoves; UpdateMoves then applies them. SearchForRows uses SearchLine to scan rows, columns
 * and both diagonals for runs of five or more matching orbs. It scores each run, queues timed
 * animation events, and repeats until a round finds nothing. Passing a null game turns the scan
 * into a check that returns 1000 when a run exists.
 */
using System;
using System.Linq;
using UnityEngine;
using calvovo;

namespace BlastBall
{
	public class Table
	{
		/// <summary>
		/// Lines and Columns count square slots, and each slot spans 2x2 orbs, which is why orb
		/// loops run to 8. Twelve squares in 16 slots leave four slots empty once every square is
		/// placed.
		/// </summary>
		public const int Lines = 4, Columns = 4, MaxSquares = 12;
		public Square[] squares;
		/// <summary>
		/// Maps each slot to an index into squares, or -1 for an empty slot; PlaceSquare updates it
		/// together with Square.position.
		/// </summary>
		public int[,] squareId;
		/// <summary>
		/// Gives the index of an orb within its square, by orb coordinate. An even row gives 0 or 1
		/// and an odd row 2 or 3, with an odd column adding 1; orb (5,2) sits in slot (2,1) as
		/// index 2.
		/// </summary>
		private int[,] OrbAccess = new int[2*4, 2*4] {
			{ 0, 1, 0, 1, 0, 1, 0, 1 },
			{ 2, 3, 2, 3, 2, 3, 2, 3 },
			{ 0, 1, 0, 1, 0, 1, 0, 1 },
			{ 2, 3, 2, 3, 2, 3, 2, 3 },
			{ 0, 1, 0, 1, 0, 1, 0, 1 },
			{ 2, 3, 2, 3, 2, 3, 2, 3 },
			{ 0, 1, 0, 1, 0, 1, 0, 1 },
			{ 2, 3, 2, 3, 2, 3, 2, 3 }
		};
		/// <summary>
		/// Holds one entry per square in the current push chain, indexed by atMove in CanPush; four
		/// entries cover a chain along one line of four slots.
		/// </summary>
		public SquareMove[] squareMoves = new SquareMove[4];

		/// <summary>
		/// squareId must hold -1 everywhere before placing, because PlaceSquare reads the target
		/// slot to decide on a swap. Squares then go row-major into slots 0 to 11 (square 11 at
		/// (2,3)), leaving the bottom row empty.
		/// </summary>
		public Table()
		{
			squareId = new int[Lines, Columns];
			for (int i = 0; i < Lines; i++) {
				for (int j = 0; j < Columns; j++) {
					squareId[i, j] = -1;
				}
			}
			squares = new Square[MaxSquares];
			for (int i = 0; i < MaxSquares; i++) {
				squares[i] = new Square(i);
				PlaceSquare(i, i/Columns, i%Columns);
			}
		}

		/// <summary>
		/// Indexed by the type GetPowerSquareType returns; CheckForPowerSquares multiplies the
		/// entry by the game multiplier.
		/// </summary>
		private static int[] PowerSquareScore = new int[] {0, 30, 30, 300, 300, 3000};	// None, VW, HW, SW, SB
		/// <summary>
		/// Points per normal orb, indexed by run length minus 5, so a 5-run pays 10 per orb and an
		/// 8-run pays 50.
		/// </summary>
		private static int[] NormalBallScore = new int[] {		// Row, Column, 5, 6, 7, 8(All)
			10,		16,		28,		50		};
		/// <summary>
		/// Bases for the special and uber bonus formulas in SearchLine and for GetSpecialBonus and
		/// GetUberBonus.
		/// </summary>
		private static int specialBase = 10*8;
		private static int uberBase = 500;

		/// <summary>
		/// Resets only each square's own state; the slot layout is left as it is.
		/// </summary>
		public void Reset()
		{
			for (int i = 0; i < MaxSquares; i++) {
				squares[i].Reset();
			}
		}

		/// <summary>
		/// Chooses four distinct slots to leave empty, then walks all 16 slots row-major and gives
		/// squares 0, 1, 2 and so on to the rest. PlaceSquare swaps any square already in a target
		/// slot into the placed square's old position, so the layout stays consistent while squares
		/// are shuffled.
		/// </summary>
		public void GenerateRandomSquarePositions(System.Random random)
		{
			Reset();

			int IgnorePositions = 4;
			int[] ignoreIds = new int[IgnorePositions];

			bool intersection;
			// Uses rejection sampling: a draw that equals an earlier pick is redrawn. Next(0, 16)
			// excludes 16, so ids cover slots 0 to 15, read as line*Columns+column.
			for (int i = 0; i < IgnorePositions; i++) {
				int newSquareId;
				do {
					intersection = false;
					newSquareId = random.Next(0, 16);
					for (int j = 0; j < i; j++) {
						if (newSquareId == ignoreIds[j]) {
							intersection = true;
							break;
						}
					}
				}
				while(intersection);
				ignoreIds[i] = newSquareId;
			}

			int sId = 0;
			for (int i = 0; i < Lines; i++) {
				for (int j = 0; j < Columns; j++) {
					int id = i*Columns+j;
					// Check intersection
					intersection = false;
					for (int ignore = 0; ignore < IgnorePositions; ignore++) {
						if (ignoreIds[ignore] == id) {
							intersection = true;
							break;
						}
					}
					// A slot chosen to stay empty may still hold a square from the previous
					// layout. That square moves to the first empty slot after it in row-major
					// order, and stays put if none is found.
					if (intersection) {
						// Was it blocked already?
						if (squareId[i, j] != -1) {
							// Find a valid position for that square and place it
							for (int k = id+1; k < 16; k++) {
								if (squareId[k/Columns, k%Columns] == -1) {
									PlaceSquare(squareId[i, j], new Position(k/Columns, k%Columns));
									break;
								}
							}
						}
					}
					else {
						// Add a new square in an empty position
						PlaceSquare(sId, new Position(i, j));
						squareId[i, j] = sId;
						// One increment per non-ignored slot, so with 12 such slots sId ends at
						// MaxSquares.
						sId++;
					}
				}
			}
		}

		/// <summary>
		/// Builds a layout from text. Spaces are skipped, an x or X leaves the current slot empty,
		/// and any other character starts a square whose four orbs are that character and the next
		/// three non-space ones. Squares get ids in order and slots advance row-major per token, so
		/// an x followed by four orb characters leaves slot (0,0) empty and puts square 0 at (0,1).
		/// Parsing stops after 12 squares, and if the text runs out mid-square the remaining orbs
		/// are not set here.
		/// </summary>
		public void ReadFrom(string pieces)
		{
			Reset();

			int id = 0;
			int posId = 0;
			int i = 0;
			while (i < pieces.Length && id < MaxSquares) {
				// Ingnore spaces
				if (pieces[i] == ' ') {
					i++;
					continue;
				}
				// New square
				int line = posId/Columns;
				int col = posId%Columns;
				if (char.ToLower(pieces[i]) == 'x') {
					squareId[line, col] = -1;
					i++;
				}
				else {
					PlaceSquare(id, line, col);
					// i is not advanced before this loop, so the character that started the square
					// becomes orb 0; j-- keeps a skipped space from counting as an orb.
					for (int j = 0; i < pieces.Length && j < 4; j++) {
						// Ignore spaces
						if (pieces[i] == ' ') {
							i++;
							j--;
						}
						else {
							squares[id].GetOrb(j).Set(pieces[i]);
							i++;
						}
					}
					id++;
				}
				posId++;
			}
		}

		/// <summary>
		/// Moves square id to pos. If another square holds pos, the two swap: placing square 3 from
		/// (0,3) at (1,0), held by square 4, sends square 4 to (0,3). Otherwise id's old slot, if
		/// it had one, becomes -1. Placing a square where it already is does nothing.
		/// </summary>
		public void PlaceSquare(int id, Position pos)
		{
			Position sp = squares[id].position;
			if (pos == sp) {
				return;
			}
			int sId = squareId[pos.line, pos.column];
			if (sId != -1) {
				squares[sId].PlaceAt(sp);
				squareId[sp.line, sp.column] = sId;
			} else if (sp != null) {
				squareId[sp.line, sp.column] = -1;
			}
			
			squares[id].PlaceAt(pos);
			squareId[pos.line, pos.column] = id;
		}

		public void PlaceSquare(int id, int line, int column)
		{
			PlaceSquare(id, new Position(line, column));
		}

		/// <summary>
		/// Takes slot coordinates, not orb coordinates, and returns null for a slot outside the 4x4
		/// grid or an empty one.
		/// </summary>
		public Square GetSquare(Position pos)
		{
			if (pos.line < Lines && pos.column < Columns && pos >= Position.zero) {
				int id = squareId[pos.line, pos.column];
				if (id != -1) {
					return squares[id];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null for an id outside the squares array rather than throwing.
		/// </summary>
		public Square GetSquare(int id)
		{
			if (id >= 0 && id < squares.Count()) {
				return squares[id];
			}
			return null;
		}

		/// <summary>
		/// GetOrb returns null for empty slots or out-of-range positions, so callers must target an
		/// orb position on an occupied slot.
		/// </summary>
		public void SetMarble(Position pos, OrbType type)
		{
			GetOrb(pos).Set(type, OrbFeature.None);
		}

		public void SetMarble(Position pos, OrbType type, OrbFeature special)
		{
			GetOrb(pos).Set(type, special);
		}

		/// <summary>
		/// Takes orb coordinates 0 to 7: halving finds the slot and OrbAccess picks the orb inside
		/// the square, so (3,6) is slot (1,3), index 2. Returns null outside the grid or over an
		/// empty slot.
		/// </summary>
		public Orb GetOrb(int line, int column)
		{
			if (line < 0 || line > Lines*2-1 || column < 0 || column > Columns*2-1) {
				return null;
			}
			int id = squareId[line/2, column/2];
			if (id != -1) {
				return squares[id].GetOrb(OrbAccess[line, column]);
			} else {
				return null;
			}
		}

		public Orb GetOrb(Position pos)
		{
			return GetOrb(pos.line, pos.column);
		}

		/// <summary>
		/// Takes slot coordinates and only moves into an empty slot, so unlike PlaceSquare it never
		/// swaps. Returns false when the source is empty or the target is taken. Both positions
		/// must be inside the grid, since there is no bounds check.
		/// </summary>
		public bool MoveSquare(Position fromPos, Position toPos)
		{
			if (squareId[fromPos.line, fromPos.column] == -1 || squareId[toPos.line, toPos.column] != -1) {
				return false;
			}

			PlaceSquare(squareId[fromPos.line, fromPos.column], toPos);
			
			return true;
		}

		/// <summary>
		/// The target is the square's position plus distance steps in the move's direction.
		/// lastMove is recorded only when the move succeeded and updateMove is set, but the return
		/// value is true in every case.
		/// </summary>
		public bool MoveSquare(SquareMove move, bool updateMove)
		{
			Position fromPos = GetSquare(move.squareId).position;
			Position toPos = fromPos + move.direction.Step*move.distance;
			if (MoveSquare(fromPos, toPos) && updateMove) {
				GetSquare(toPos).lastMove = move.direction;
			}
			return true;
		}

		/// <summary>
		/// Returns how many slots square id can slide, up to distance, pushing any squares in its
		/// way. It writes its own move to squareMoves[atMove], while recursion writes the pushed
		/// squares from atMove+1 onward. A screwed square, or one whose last move was opposite to
		/// direction, moves 0 and gets a blocked state. Moves shorter than distance pass true as
		/// the extra SquareMove argument.
		/// </summary>
		public int CanPush(int id, Direction direction, int distance, int atMove)
		{
			// Check if it is screwed
			if (squares[id].IsScrewed) {
				squares[id].ChangeStateTo(Square.State.ScrewBlocked);
				squareMoves[atMove] = new SquareMove(id, direction, 0, true);
				return 0;
			}
			// Check if it can move in that direction
			if (squares[id].lastMove.IsOppositeOf(direction)) {
				squares[id].ChangeStateTo(Square.State.Blocked);
				squareMoves[atMove] = new SquareMove(id, direction, 0, true);
				return 0;
			}
			Position pos = GetSquare(id).position;
			// Check for collision
			for (int i = 1; i <= distance; i++) {
				// pos walks forward one slot per i; at the border the square stops one short of
				// this step and moves i-1.
				pos += direction.Step;
				// Border check
				if (pos.line < 0 || pos.line >= Lines || pos.column < 0 || pos.column >= Columns) {
					// It was close to the border
					squareMoves[atMove] = new SquareMove(id, direction, i-1, true);
					return i-1;
				}
				// Table edge check
				else {
					// On a collision the blocking square is asked to move the remaining
					// distance-i+1. If it cannot move, this square stops beside it; if it moves
					// less, this square follows it. Example: distance 3 from column 0, another
					// square at column 2. At i=2 the other square can go 1 before the border, so
					// this square moves 1+2-1=2.
					int collisionId = squareId[pos.line, pos.column];
					if (collisionId != -1) {
						// Check if it follows the push of another square
						int newDistance = CanPush(collisionId, direction, distance-i+1, atMove+1);
						if (newDistance == 0) {
							squareMoves[atMove] = new SquareMove(id, direction, i-1, true);
							return i-1;
						}
						// Cool, it can push, but how far can it push?
						else if (newDistance >= distance-i+1) {
							squareMoves[atMove] = new SquareMove(id, direction, distance);
							return distance;
						}
						else {
							squareMoves[atMove] = new SquareMove(id, direction, newDistance+i-1, true);
							return newDistance+i-1;
						}
					}
				}
			}
			squareMoves[atMove] = new SquareMove(id, direction, distance);
			return distance;
		}

		/// <summary>
		/// Clears every lastMove, then applies recorded moves from the last chain entry down to 0.
		/// The front square of a push chain moves first, so each target slot is already empty, as
		/// MoveSquare requires. Each applied move also goes onto EventStack. Returns the highest
		/// index that moved, or -1 when nothing moved.
		/// </summary>
		public int UpdateMoves(GameSession game)
		{
			int lastValidMove = -1;
			ClearPreviousMoves(game);
			for (int i = Lines-1; i >= 0; i--) {
				if (squareMoves[i] != null && squareMoves[i].distance != 0) {
					EventStack.Add(new AppEvent(AppEventType.MoveSquare) {Move = squareMoves[i]});
					MoveSquare(squareMoves[i], true);
					if (lastValidMove == -1) {
						lastValidMove = i;
					}
				}
			}
			return lastValidMove;
		}

		/// <summary>
		/// With lastMove reset, CanPush's opposite-direction check sees only directions set by the
		/// latest UpdateMoves.
		/// </summary>
		public void ClearPreviousMoves(GameSession game)
		{
			foreach (Square square in squares) {
				square.lastMove = Direction.None;
			}
		}

		/// <summary>
		/// An id of -1, the empty-slot marker, is ignored.
		/// </summary>
		public void RotateSquare(int id, int count)
		{
			if (id == -1) {
				return;
			}
			squares[id].Rotate(count);
		}

		/// <summary>
		/// Walks count orbs from (fromLine, fromColumn) by (lineStep, columnStep), tracking the
		/// current run's type, length, special count and gray count. A run of 5 or more (Lines+1)
		/// counts as a row, and only the first such run is scored. With a null game it returns 1000
		/// on a row and changes nothing. Otherwise it reports missions, adjusts uberBlasts, writes
		/// the row's coins, queues events when registerEvents is set, raises newDelay, and returns
		/// the row's score, or 0 when no row is found.
		/// </summary>
		public int SearchLine(GameSession game, int fromLine, int fromColumn, int lineStep, int columnStep, int count, bool registerEvents, bool makeSpecials, float baseDelay, ref float newDelay, ref int coins,
			// Modifies
			ref int uberBlasts)
		{
			int seqCount = 0, specialCount = 0, uberCount = 0;
			OrbType type = OrbType.None;
			int line = fromLine, col = fromColumn;
			for (int i = 0; i < count; i++) {
				line = fromLine + i*lineStep;
				col = fromColumn + i*columnStep;
				Orb orb = GetOrb(line, col);
				OrbType t = (orb==null ? OrbType.None : orb.Type);
				// When the run so far is typed Gray, the first matching orb gives it its type, and
				// later orbs are compared with that type.
				if (t != OrbType.None && OrbInfo.TypesMatch(t, type)) {
					if (type == OrbType.Gray) {
						type = t;
					}
					seqCount++;
					specialCount += (orb.IsSpecial?1:0);
					uberCount += (orb.IsGray?1:0);
				}
				else {
					// Check if it matches criteria
					if (seqCount >= Lines+1) {
						// A run of 5 or more has ended: step back onto its last orb and stop.
						// (line, col) is therefore the row's last orb whenever a row is found,
						// including when the run reaches the end of the walk.
						line -= lineStep;
						col -= columnStep;
						break;
					}
					// When a black or white orb breaks the run right after a gray orb, step back
					// onto the gray orb and decrement i so the loop revisits the breaking orb. The
					// gray orb then starts the new run instead of being lost with the short old
					// one.
					while (GetOrb(line, col) != null && (GetOrb(line, col).Type == OrbType.Black || GetOrb(line, col).Type == OrbType.White) && GetOrb(line-lineStep, col-columnStep) != null && GetOrb(line-lineStep, col-columnStep).IsGray) {
						line -= lineStep;
						col -= columnStep;
						orb = GetOrb(line, col);
						i--;
					}
					// A non-None orb here starts a new run of length 1 with its own special and
					// gray counts.
					type = (orb == null ? OrbType.None : orb.Type);
					if (type != OrbType.None) {
						seqCount = 1;
						specialCount = (orb.IsSpecial ? 1 : 0);
						uberCount = (orb.IsGray ? 1 : 0);
					}
				}
			}
			// Check if a row was found
			if (seqCount >= Lines+1) {
				// In detection-only mode a row is reported without touching the game, events or
				// uberBlasts.
				if (game == null) {
					return 1000;
				}
				// Missions and achievements depend on run length, on color, on whether every orb
				// is special, and for length 8 on diagonal versus straight.
				game.DidBlastRow();
				game.DidCompleteMission(MissionType.Blast10Rows);
				if (specialCount == seqCount) {
					if (type == OrbType.Black) {
						game.DidCompleteMission(MissionType.BlastSpecialBlackRow);
					} else if (type == OrbType.White) {
						game.DidCompleteMission(MissionType.BlastSpecialWhiteRow);
					}
				}
				if (seqCount == 6) {
					game.DidCompleteMission(MissionType.Blast10x6Orbs);
					if (type == OrbType.White) {
						game.DidCompleteMission(MissionType.Blast6White);
						game.DidCompleteMission(MissionType.Blast3x6White);
					} else if (type == OrbType.Black) {
						game.DidCompleteMission(MissionType.Blast6Black);
						game.DidCompleteMission(MissionType.Blast3x6Black);
					}
					if (specialCount == 6) {
						game.DidCompleteMission(MissionType.Blast6Specials);
					}
				} else if (seqCount == 7) {
					if (type == OrbType.White) {
						game.DidCompleteMission(MissionType.Blast7White);
					} else if (type == OrbType.Black) {
						game.DidCompleteMission(MissionType.Blast7Black);
					}
					if (specialCount == 7) {
						game.DidCompleteMission(MissionType.Blast7Specials);
					}
				} else if (seqCount == 8) {
					if (lineStep != 0 && columnStep != 0) {
						game.DidCompleteMission(MissionType.Blast8Diagonal);
						GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateDiagonal8InARow, 100d);
					} else {
						GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateVertOrHor8InARow, 100d);
					}
					if (type == OrbType.Black) {
						game.DidCompleteMission(MissionType.Blast8Black);
					} else if (type == OrbType.White) {
						game.DidCompleteMission(MissionType.Blast8White);
					}
					if (specialCount == 8) {
						game.DidCompleteMission(MissionType.Blast8Specials);
						if (lineStep != 0 && columnStep != 0) {
							game.DidCompleteMission(MissionType.Blast8DiagonalSpecials);
						} else {
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateVertOrHor8InARowOnlySpecials, 100d);
						}
					}
				}
				// uberBlasts is shared across SearchLine calls by ref. A row with 3 or more gray
				// orbs spends one stored blast and gets the electric effect; otherwise a row with
				// 7 or more specials stores one.
				bool electricUberEffect = uberBlasts > 0 && uberCount >= 3;
				if (electricUberEffect) {
					uberBlasts--;
				} else if (specialCount >= 7) {
					uberBlasts++;
				}
				// (line, col) is the row's last orb, so stepping back seqCount-1 times reaches its
				// first; a horizontal 5-run ending at column 6 starts at column 2.
				int firstLine = line-(seqCount-1)*lineStep, firstColumn = col-(seqCount-1)*columnStep;
				int multiplier = (game==null?1:game.Multiplier);
				Orb orb;
				int normalOrbs = seqCount - uberCount - specialCount;
				int total = 0, totalSpecialBonus = 0, totalUberBonus = 0;
				
				// Integer arithmetic, left to right: 2 specials in a 6-run give 80*4*2*2/3 = 426,
				// and no specials give 0. The uber bonus works the same way: 1 gray orb in a 5-run
				// gives 500*2*1*1/2 = 500.
				totalSpecialBonus = specialBase*(int)Mathf.Pow(2, specialCount)*(seqCount-4)*specialCount/(specialCount+1);
				totalUberBonus = uberBase*(int)Mathf.Pow(2, uberCount)*(seqCount-4)*uberCount/(uberCount+1);
				// total formula
				total = ((NormalBallScore[seqCount-5]*normalOrbs)+totalSpecialBonus+totalUberBonus)*multiplier;
				// Per-orb shares for score bubbles: the special and uber totals are split evenly
				// over their orbs before the multiplier is applied.
				int singleNormalBonus = NormalBallScore[seqCount-5]*multiplier;
				int singleSpecialBonus = (specialCount==0?0:(totalSpecialBonus/specialCount)*multiplier);
				int singleUberBonus = (uberCount==0?0:(totalUberBonus/uberCount)*multiplier);
				// Each special or gray orb cuts coins by 40 percent: the 490-point row above gives
				// 490*0.2*0.36, truncated to 35.
				coins = (int)((float)total*0.2f*Mathf.Pow(0.6f, (float)specialCount)*Mathf.Pow(0.6f, (float)uberCount));
				bool blastBomb = false;
				bool blastScrew = false;
				bool newUberOrbs = false;
				// Events are queued only with a handler and registerEvents set. jump 0 is the
				// row's last orb and jump seqCount-1 its first.
				if (AppEvent.Handler != null && registerEvents) {
					// Explode some orbs with effect!
					for (int jump = 0; jump < seqCount; jump++) {
						Position orbPos = new Position(line-jump*lineStep, col-jump*columnStep);
						orb = GetOrb(orbPos);
						// Generate explode event
						float newBaseDelay = (int)Math.Abs((float)(seqCount-1)/2f-jump)*0.2f+baseDelay+0.02f;
						int score = (orb.IsGray?singleUberBonus:orb.IsSpecial?singleSpecialBonus:singleNormalBonus);
						if (orb.HasBomb) {
							blastBomb = true;
							game.DidCompleteMission(MissionType.BlastBomb);
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast50Bombs, 2d, false);
							if (orb.Counter == 1) {
								game.DidCompleteMission(MissionType.BlastBombAt1);
							}
						} else if (orb.IsScrewed) {
							blastScrew = true;
							game.DidCompleteMission(MissionType.BlastScrew);
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast50Screws, 2d, false);
							game.DidBlastScrew();
						}

						// Picks each orb's fate. If any orb in the row is gray, the whole row is
						// removed at a fixed 3.4 with the electric effect or 0.4 without,
						// replacing the staggered delay. Otherwise the two end orbs are removed,
						// the next two inward are passed, and inner orbs are upgraded. Outside the
						// tutorial, an inner orb becomes uber when it and the two orbs on each
						// side are all special. Inner jumps run from 2 to seqCount-3, so those
						// neighbours stay inside the row.
						TimedAppEvent te;
						if (uberCount > 0) {
							if (electricUberEffect) {
								newBaseDelay = 3.4f;
							} else {
								newBaseDelay = 0.4f;
							}
							te = new TimedAppEvent(AppEventType.RemoveOrb, newBaseDelay+0.05f);
							orb.SetNextState(AppEventType.RemoveOrb);
						}
						else if (jump == 0 || jump == seqCount-1) {
							te = new TimedAppEvent(AppEventType.RemoveOrb, newBaseDelay+0.05f);
							orb.SetNextState(AppEventType.RemoveOrb);
						} else if (jump == 1 || jump == seqCount-2) {
							te = new TimedAppEvent(AppEventType.PassOrb, newBaseDelay+0.05f);
							orb.SetNextState(AppEventType.PassOrb);
						} else if (game.tutorialMode) {
							te = new TimedAppEvent(AppEventType.UpgradeOrb, newBaseDelay+0.05f);
							orb.SetNextState(AppEventType.ChangeOrbType);
						} else {
							bool makeUberOrb = true;
							for (int neighbour = jump-2; neighbour <= jump+2; neighbour++) {
								if (!GetOrb(line-neighbour*lineStep, col-neighbour*columnStep).IsSpecial) {
									makeUberOrb = false;
									break;
								}
							}
							if (makeUberOrb) {
								te = new TimedAppEvent(AppEventType.UberUpgradeOrb, newBaseDelay+0.05f);
								orb.SetNextState(AppEventType.UberUpgradeOrb);
								newUberOrbs = true;
							}
							else {
								te = new TimedAppEvent(AppEventType.UpgradeOrb, newBaseDelay+0.05f);
								orb.SetNextState(AppEventType.UpgradeOrb);
							}
						}

						// Each orb gets an explosion event at +0.02, plus its fate event and a
						// score bubble at +0.05. The bubble packs score*10 plus a kind digit (2
						// gray, 1 special, 0 normal), so a normal orb worth 16 sends 160.
						te.OrbInfo = orb;
						te.SetPosition(orb.SquareId, orb.Index);
						TimedAppEvent explosionEvent = new TimedAppEvent(AppEventType.OrbExplosion, newBaseDelay+0.02f);
						explosionEvent.OrbInfo = orb;
						explosionEvent.Position = new Position(line-jump*lineStep, col-jump*columnStep);
						TimedAppEvent bubbleEvent = new TimedAppEvent(AppEventType.ScoreBubble, newBaseDelay+0.05f);
						bubbleEvent.Info = score*10+(orb.IsGray?2:orb.IsSpecial?1:0);
						bubbleEvent.Position = new Position(line-jump*lineStep, col-jump*columnStep);

						// In the tutorial all three events wait one more second, and a circle
						// effect marks each orb at 0.1.
						if (game.tutorialMode) {
							te.delay += 1f;
							explosionEvent.delay += 1f;
							bubbleEvent.delay += 1f;
							TimedAppEvent circleEvent = new TimedAppEvent(AppEventType.CircleEffect, 0.1f);
							circleEvent.Position = new Position(line-jump*lineStep, col-jump*columnStep);
							AppEvent.Handler.AddEvent(circleEvent);
						}
						AppEvent.Handler.AddEvent(explosionEvent);
						AppEvent.Handler.AddEvent(te);
						AppEvent.Handler.AddEvent(bubbleEvent);
					}

					if (blastBomb && blastScrew) {
						game.DidCompleteMission(MissionType.BlastBombAndScrew);
					}
				
				}
				if (game != null) {
					// d grows with row length: (seqCount+1)/2, truncated, times 0.2 gives 0.6 for
					// a 5-run and 0.8 for an 8-run. newDelay keeps the largest d of the round for
					// SearchForRows.
					float d = (int)Math.Abs((seqCount+1)/2f)*0.2f;
					if (d > newDelay) {
						newDelay = d;
					}
					if (newUberOrbs) {
						// Make new specials
						TimedAppEvent te = new TimedAppEvent(AppEventType.NewUberBall, d+baseDelay+0.2f);
						// line+firstLine and col+firstColumn add the row's two end orbs, giving
						// twice its midpoint.
						te.Position = new Position(line+firstLine, col+firstColumn);
						AppEvent.Handler.AddEvent(te);
					}
					if (electricUberEffect) {
						TimedAppEvent te = new TimedAppEvent(AppEventType.ElectricUberEffect, 1.6f);
						te.Position = new Position(line+firstLine, col+firstColumn);
						AppEvent.Handler.AddEvent(te);
					} else if (uberCount > 0) {
						TimedAppEvent te = new TimedAppEvent(AppEventType.UberEffect, 0f);
						te.Position = new Position(line+firstLine, col+firstColumn);
						AppEvent.Handler.AddEvent(te);
					}
					
					// ShouldIncreaseMultiplier is told whether this was a full 8-run.
					if (game.ShouldIncreaseMultiplier(seqCount == 8)) {
						TimedAppEvent te = new TimedAppEvent(AppEventType.MultiplierFly, d+baseDelay);
						te.Info = game.Multiplier;
						te.Position = new Position(line+firstLine, col+firstColumn);
						AppEvent.Handler.AddEvent(te);
					}

					TableScript.Default.rowsMade++;
				}
				return total;
			}
			return 0;
		}
		// lineStep: 0, 1; columnStep: 1, 0, -1
		public int SearchForRows(GameSession game, bool registerEvents, bool makeSpecials)
		{
			int totalScore = 0;
			int rowScore;
			int roundScore;
			float newDelay = 0f, totalDelay = 0;
			int combos = 0;
			// Starts at 0 on each call, so an electric effect needs a row with 7 or more specials
			// earlier in the same call.
			int uberBlastsLeftAfter = 0;
			do {
				roundScore = 0;
				int rowCoins = 0;
				int combosBefore = combos;
				for (int i = 0; i < Lines*2; i++) {
					// Horizontal
					rowScore = SearchLine(game, i, 0, 0, 1, Lines*2, registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
					if (rowScore > 0) {
						if (game == null) {
							return 1000;
						}
						roundScore += rowScore;
						combos++;
						game.AddCoins((rowCoins*combos));
						rowCoins = 0;
						game.DidCompleteMission(MissionType.BlastHorizontalRow);
					}
				}
				for (int i = 0; i < Columns*2; i++) {
					// Vertical
					rowScore = SearchLine(game, 0, i, 1, 0, Lines*2, registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
					if (rowScore > 0) {
						if (game == null) {
							return 1000;
						}
						roundScore += rowScore;
						combos++;
						game.AddCoins((rowCoins*combos));
						rowCoins = 0;
						game.DidCompleteMission(MissionType.BlastVerticalRow);
					}
				}
				// i runs from -3 to 3. Negative i starts at (-i, 0) with length 8+i, and the rest
				// start at (0, i) with length 8-i, so lengths run 5, 6, 7, 8, 7, 6, 5.
				for (int i = -(Lines-1); i < Columns; i++) {
					if (i < 0) {
						// Diagonal right
						rowScore = SearchLine(game, 0-i, 0, 1, 1, Columns*2+i, registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
						if (rowScore > 0) {
							if (game == null) {
								return 1000;
							}
							roundScore += rowScore;
							combos++;
							game.AddCoins((rowCoins*combos));
							rowCoins = 0;
							game.DidCompleteMission(MissionType.BlastDiagonalRow);
						}
					}
					else {
						rowScore = SearchLine(game, 0, 0+i, 1, 1, Lines*2-i, registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
						if (rowScore > 0) {
							if (game == null) {
								return 1000;
							}
							roundScore += rowScore;
							combos++;
							game.AddCoins((rowCoins*combos));
							rowCoins = 0;
							game.DidCompleteMission(MissionType.BlastDiagonalRow);
						}
					}
				}
				// i runs from 4 to 10. Up to 7 the walk starts at (0, i) going down-left with
				// length i+1; from 8 it starts at (i-7, 7) with length 15-i. Lengths again run 5
				// to 8 and back to 5.
				for (int i = Columns; i < Columns+Lines*2-1; i++) {
					if (i < Columns*2) {
						// Diagonal left
						rowScore = SearchLine(game, 0, 0+i, 1, -1, i+1, registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
						if (rowScore > 0) {
							if (game == null) {
								return 1000;
							}
							roundScore += rowScore;
							combos++;
							game.AddCoins((rowCoins*combos));
							rowCoins = 0;
							game.DidCompleteMission(MissionType.BlastDiagonalRow);
						}
					}
					else {
						rowScore = SearchLine(game, 0+i-(Columns*2-1), Columns*2-1, 1, -1, Lines*2-(i-(Columns*2-1)), registerEvents, makeSpecials, totalDelay, ref newDelay, ref rowCoins, ref uberBlastsLeftAfter);
						if (rowScore > 0) {
							if (game == null) {
								return 1000;
							}
							roundScore += rowScore;
							combos++;
							game.AddCoins((rowCoins*combos));
							rowCoins = 0;
							game.DidCompleteMission(MissionType.BlastDiagonalRow);
						}
					}
				}
				if (game == null) {
					return roundScore;
				}
				if (roundScore == 0) {		// No more chain checks
					break;
				}
				// Update score if necessary
				TimedAppEvent te = new TimedAppEvent(AppEventType.UpdateScore, 0f);
				// The score event carries roundScore*combos, where combos includes rows from
				// earlier rounds, while totalScore adds roundScore alone.
				te.Info = game.Score;
				te.Modifier = roundScore*combos;
				AppEvent.Handler.AddEvent(te);
				// Rows found this round go into the account's row tally. Achievement progress is a
				// percentage: 20 rows reports 40, 4 and 2 for the 50, 500 and 1000 row goals.
				int rows = AccSession.CurrentStatus.rows += combos - combosBefore;
				GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast50Rows, rows >= 50 ? 100d : rows*2d);
				GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast500Rows, rows >= 500 ? 100d : rows/5d);
				GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast1kRows, rows >= 1000 ? 100d : rows/10d);
				if (combos > 1) {
					// Combo fly!
					if (combos >= 2) {
						game.DidCompleteMission(MissionType.Blast2Combo);
					}
					if (combos >= 3) {
						game.DidCompleteMission(MissionType.Blast3Combo);
						game.DidCompleteMission(MissionType.Blast2x3Combo);
					}
					if (combos >= 4) {
						game.DidCompleteMission(MissionType.Blast4Combo);
					}
					if (game.Multiplier == 6) {
						game.DidCompleteMission(MissionType.BlastComboAt6Multiplier);
					}
					TimedAppEvent comboEvent = new TimedAppEvent(AppEventType.ComboFly, totalDelay);
					comboEvent.Info = combos;
					comboEvent.Position = new Position(7, 7); // Center of the net
					AppEvent.Handler.AddEvent(comboEvent);
				}
				totalScore += roundScore;
				// Update orbs last state!
				for (int h = 0; h < MaxSquares; h++) {
					// Runs after the round's scoring and before the next scan, so each chain round
					// reads the orbs as UpdateState leaves them.
					for (int y = 0; y < Lines; y++) {
						squares[h].GetOrb(y).UpdateState();
					}
				}
				// totalDelay is passed as baseDelay, so each later round's events start after the
				// previous round's longest row delay plus 0.7s.
				totalDelay += newDelay+0.7f;
				newDelay = 0;
			} while (roundScore != 0);
			return totalScore;
		}

		/// <summary>
		/// With a game, queues a tick event worth PowerSquareScore[type]*multiplier for each square
		/// forming a power square, and reports achievements by type. The result is the last type
		/// found, 10 when a type 1 and a type 2 are found one after the other, or 0 when none is
		/// found. Without a game it returns 1 at the first power square.
		/// </summary>
		public int CheckForPowerSquares(GameSession game)
		{
			// Clear sequence
			int powerSquares = 0;
			
			for (int i = 0; i < MaxSquares; i++) {
				// Check for power squares to fade in
				if (game != null) {
					int current = squares[i].GetPowerSquareType(game);
					if (current > 0) {
						TimedAppEvent te = new TimedAppEvent(AppEventType.PowerSquareTick, 0f);
						te.SquareId = i;
						te.Modifier = PowerSquareScore[current]*game.Multiplier;
						AppEvent.Handler.AddEvent(te);
						if (current == 1 || current == 2) {
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreatePowerSquare, 100d);
						}
						if (current == 3 || current == 4) {
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateSpecialPowerSquare, 100d);
						}
						if (current == 5) {
							GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateUberPowerSquare, 100d);
						}
						if ((powerSquares == 1 && current == 2) || (powerSquares == 2 && current == 1)) {	// 2 PS made simultaneously
							powerSquares = 10;
						} else {
							powerSquares = current;
						}
					}
				} else {
					if (squares[i].GetPowerSquareType(game) > 0) {
						return 1;
					}
				}
			}
			return powerSquares;
		}
		
		/// <summary>
		/// Builds a debug dump of the 8x8 orb grid. It writes " | " before each square's left
		/// column, X for an empty slot, and the orb type followed by eventsCount, with a dashed
		/// line after every second row.
		/// </summary>
		public override string ToString ()
		{
			string tableString = string.Empty;
			for (int i = 0; i < Lines*2; i++) {
				for (int j = 0; j < Columns*2; j++) {
					if (j%2 == 0) {
						tableString += " | ";
					} else {
						tableString += " ";
					}
					if (GetOrb(i, j) == null) {
						tableString += "X";
					} else {
						tableString += GetOrb(i, j).Type+GetOrb(i, j).eventsCount.ToString();
					}
				}
				tableString += " |\n";
				if (i%2 == 1) {
					tableString += "--------------------------\n";
				}
			}
			return tableString;
		}

		/// <summary>
		/// Builds the same grid as ToString but prints only the type field.
		/// </summary>
		public string ToShownString ()
		{
			string tableString = string.Empty;
			for (int i = 0; i < Lines*2; i++) {
				for (int j = 0; j < Columns*2; j++) {
					if (j%2 == 0) {
						tableString += " | ";
					} else {
						tableString += " ";
					}
					if (GetOrb(i, j) == null) {
						tableString += "X";
					} else {
						tableString += GetOrb(i, j).type;
					}
				}
				tableString += " |\n";
				if (i%2 == 1) {
					tableString += "--------------------------\n";
				}
			}
			return tableString;
		}

		/// <summary>
		/// Returns the first bomb in row-major order whose counter has reached 0, in orb
		/// coordinates, or null if there is none. BombExplodes uses the same test.
		/// </summary>
		public Position GetBombPos()
		{
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.HasBomb && orb.Counter == 0) {
						return new Position(i, j);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 80*5/4 = 100; GetUberBonus gives 500*5/4 = 625.
		/// </summary>
		public static int GetSpecialBonus()
		{
			return specialBase*5/4;
		}

		public static int GetUberBonus()
		{
			return uberBase*5/4;
		}

		public bool HasBombs()
		{
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.HasBomb) {
						return true;
					}
				}
			}
			return false;
		}

		public bool HasScrews()
		{
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.IsScrewed) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts special white orbs on the board.
		/// </summary>
		public int RotatesLeft {
			get {
				int count = 0;
				for (int i = 0; i < 8; i++) {
					for (int j = 0; j < 8; j++) {
						Orb orb = GetOrb(i, j);
						if (orb != null && orb.Type == OrbType.White && orb.IsSpecial) {
							count++;
						}
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Counts special black orbs on the board.
		/// </summary>
		public int ChangesLeft {
			get {
				int count = 0;
				for (int i = 0; i < 8; i++) {
					for (int j = 0; j < 8; j++) {
						Orb orb = GetOrb(i, j);
						if (orb != null && orb.Type == OrbType.Black && orb.IsSpecial) {
							count++;
						}
					}
				}
				return count;
			}
		}

		/// <summary>
		/// True when any square reports a nonzero power square type.
		/// </summary>
		public bool HasPowerSquares(GameSession game)
		{
			for (int i = 0; i < MaxSquares; i++) {
				if (squares[i].GetPowerSquareType(game) != 0) {
					return true;
				}
			}
			return false;
		}

		public bool HasUberOrb()
		{
			for (int i = 0; i < MaxSquares; i++) {
				if (squares[i].HasUberOrb()) {
					return true;
				}
			}
			return false;
		}

		public bool BombExplodes()
		{
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.HasBomb && orb.Counter == 0) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Passes modifier to UpdateCounter on every bomb orb.
		/// </summary>
		public void UpdateBombs(GameSession game, int modifier)
		{
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.HasBomb) {
						orb.UpdateCounter(modifier);
					}
				}
			}
		}

		/// <summary>
		/// 10 doubles as a no-bomb marker, so the result is -1 when there are no bombs and also
		/// when every bomb counter is 10 or more.
		/// </summary>
		public int GetMinCounter()
		{
			int minCounter = 10;
			for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 8; j++) {
					Orb orb = GetOrb(i, j);
					if (orb != null && orb.HasBomb && orb.Counter < minCounter) {
						minCounter = orb.Counter;
					}
				}
			}

			if (minCounter == 10) {
				return -1;
			}
			return minCounter;
		}
	}
}
