/*
 * Runs one play session of an orb-and-square board game. It holds the table, the list of upcoming
 * orbs, the turn count, score, multiplier and coins, and alternates between a PlaceOrb phase and a
 * SlideSquare phase. Player actions such as PlaceOrb, UpdateMove, RotateSquare, ChangeOrbColor,
 * Unscrew and Defuse change the table and record undo entries on EventStack; NextPhase then
 * searches for rows, moves the multiplier, ticks bombs and decides whether the game has ended.
 * Timed events scheduled through timedEvents reach HandleEvent, which applies them to orbs or the
 * score and queues them in currentEvents for the caller to drain with GetEvent. Rewind pops
 * EventStack back to the last player action and reverses each entry. Reset must run before play,
 * because it supplies the boosts, the mode, the mission delegate and the per-turn arrays that
 * every other method reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/*
 * This model comprises the game logic.
 */
 
namespace BlastBall {
public class GameSession : IAppEventHandler {
    /// <summary>
    /// Extra end-of-game wait in seconds; FinishGame adds this plus 0.5 when asked to wait for a
    /// bomb.
    /// </summary>
    public const float PowerSquareDelay = 1f;
    
    public const float MaxTime = 120;
    public const float InitialTime = 60;
    /// <summary>
    /// Upper bound that UpdateMultiplier clamps to. It is static, so every session shares it, and
    /// ResetSettings rewrites it on each reset: 6 when boost 9 is equipped, otherwise 5.
    /// </summary>
    public static int   MaxMultiplier = 5;
    public static float MultiplierDelay = 5; // 5s
    public static float[] rowTimeBonus = { 3, 4, 5, 6 };
    public static float orbTimeBonus = 3;
    
    /*
     * Phase related variables
     */
     public enum Phase { None, PlaceOrb, SlideSquare, GamePhaseCount };
	
	/// <summary>
	/// Toggled only by NextPhase and PrevPhase. PlaceOrb refuses to act outside PlaceOrb, and
	/// UpdateMove refuses to act outside SlideSquare.
	/// </summary>
	public Phase phase;
	/// <summary>
	/// Orb the player places next. NextPhase and PrevPhase copy new contents into this object,
	/// while Reset replaces the reference with the first orb from orbList.
	/// </summary>
	public Orb currentOrb;
	
	
	
	/*
	 * Game related variables
	 */
	public  int         turns;
	/// <summary>
	/// Incremented once per row by ShouldIncreaseMultiplier and decremented by Rewind for each
	/// RowCreated entry; exposed through Rows.
	/// </summary>
	public  int         rowsMade;
    /// <summary>
    /// None while play continues. The game ends with Complete, Bomb or Fillup from NextPhase,
    /// Complete on any row in Versus, and Quit from FinishGame; Rewind sets it back to None.
    /// </summary>
    private EndType     endType;
    public  GameMode    gameMode;
    /// <summary>
    /// Kept between 1 and MaxMultiplier by UpdateMultiplier; ResetSettings starts it at 1.
    /// </summary>
    private int         multiplier;
    /// <summary>
    /// Keeps FinishGame from scheduling the end sequence twice; ResetSettings and Rewind clear it.
    /// </summary>
    private bool        finishingGame;
    private int         score;
    private int         coins;
    /// <summary>
    /// Equipped boost ids. HasBoost and Has3Bursts read only indices 0 to 5, so a non-null array
    /// needs at least six entries.
    /// </summary>
    private int[]       boosts;
    public  bool        didDefuseBomb;
    public  bool        didUnscrew;
    public  bool        tutorialMode;
    /// <summary>
    /// Rows made in each turn, indexed by turns. ShouldDecreaseMultiplier reads it to decide
    /// whether a turn produced no rows.
    /// </summary>
    private int[]       rowsPerTurn;
    /// <summary>
    /// Per-turn parity flag. Each row toggles it, and the row that turns it back off raises the
    /// multiplier, so it counts rows in pairs and can carry an odd row into the next turn.
    /// </summary>
    private bool[]	    carryRow;
    /// <summary>
    /// Set by RotateSquare and ChangeOrbColor; it blocks the Finish25OrbsWithoutSpecials mission.
    /// </summary>
    private bool	    usedSpecial;
    /// <summary>
    /// Set through DidBlastScrew; it blocks the FinishWithoutScrewClear mission.
    /// </summary>
    private bool	    screwBlast;
    /// <summary>
    /// Set through DidBlastRow; it blocks the Have36Orbs and Have39Orbs missions.
    /// </summary>
    private bool	    rowBlast;
    private MissionsDelegate missionDelegate;
    
    
    
    /*
     * Timed event related variables.
     * Each entry in 'events' contains a time to fire.
     * When time has expired the event is copied to the 'currentEvent' queue and then removed.
     */
    public TimedAppEvents timedEvents;
    /// <summary>
    /// FIFO of events ready for presentation. HandleEvent, Rewind, NextPhase and DidTapOrb add to
    /// it, and GetEvent drains it.
    /// </summary>
    private Queue<AppEvent> currentEvents;
	
	
	
    /*
     * Internal variables
     */
    private OrbList orbList = new OrbList();
    
    /// <summary>
    /// Chosen by SelectRandomSquare together with randomDirection and randomDistance; only the
    /// square id is public.
    /// </summary>
    public int randomSquare;
    private int randomDirection;
    private int randomDistance;
    
    /*
     * Public Methods
     */
    public GameSession() {
        // Passes this session as the owner of the timed-event list, so expired events can come
        // back to it.
        timedEvents   = new TimedAppEvents( this );
        currentEvents = new Queue<AppEvent>();
        
        // Registers the session as the global handler. FinishGame schedules its events through
        // AppEvent.Handler rather than through timedEvents directly.
        AppEvent.RegisterEventHandler( this );

        table        = new Table();
        // Placeholder orb with a null owner and index -1, kept until Reset pulls the first real
        // orb.
        currentOrb   = new Orb( null, -1 );
    }
    
    private Table table;
    
    
    
    /*
     * AppEventHandler Interface
     */
    public void HandleEvent( TimedAppEvent appEvent ) {
		// Orb-changing, score and power-square events go on EventStack so Rewind can reverse them.
		// ScoreBubble, ComboFly and any unlisted type are display-only: they are queued but not
		// stacked.
		bool addToStack = true;
		
		switch( appEvent.Type ) {
            case AppEventType.RemoveOrb:
                // Applies the event's state change to the orb at (OrbSquare, OrbIndex) before
                // queuing the event for display.
                table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.RemoveOrb );
				currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.PassOrb:
                table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.PassOrb );
                currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.UpgradeOrb:
            	// In the first tutorial an upgrade becomes a colour change (ChangeOrbType).
            	// UpgradeOrb and UpgradeOrb2 otherwise apply the same UpgradeOrb state.
            	if (gameMode == GameMode.ClassicTutorial1) {
            		table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.ChangeOrbType );
            	} else {
                	table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.UpgradeOrb );
                }
				currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.UpgradeOrb2:
            	if (gameMode == GameMode.ClassicTutorial1) {
            		table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.ChangeOrbType );
            	} else {
                	table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.UpgradeOrb );
                }
				currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.UberUpgradeOrb:
                table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.UberUpgradeOrb );
                currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.UseSpecial:
                // Not queued here, because DidTapOrb already queued a UseSpecial event for display
                // when the orb was tapped; this timed copy only changes the orb and is stacked.
                table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex ).UpdateState( AppEventType.UseSpecial );
                break;
            case AppEventType.UpdateScore:
                // Adds to the score without queuing; the stacked entry lets Rewind subtract the
                // same Modifier.
                score += appEvent.Modifier;
                break;
            case AppEventType.PowerSquareTick:
                // A tick that arrives after the game has ended returns at once, so it neither
                // scores nor reaches EventStack.
                if (endType != EndType.None) {
                	return;
                }
                score += appEvent.Modifier;
				currentEvents.Enqueue( appEvent );
                break;
            case AppEventType.ScoreBubble:
                currentEvents.Enqueue( appEvent );
                addToStack = false;
                break;
            case AppEventType.ComboFly:
                currentEvents.Enqueue( appEvent );
                addToStack = false;
                break;
            default:
				currentEvents.Enqueue( appEvent );
				addToStack = false;
				break;
        }
		
		if (addToStack) {
			EventStack.Add( appEvent );
		}
    }
    
    
    
    /// <summary>
    /// Schedules one event on the timed list; it reaches HandleEvent once its delay has elapsed.
    /// </summary>
    public void AddEvent( TimedAppEvent appEvent ) {
        timedEvents.Add( appEvent );
    }
    
    public void AddEvents( TimedAppEvent[] appEvents ) {
        timedEvents.AddRange( appEvents );
    }
    
    /* GetEvent returns the oldest queued event. */
    public AppEvent GetEvent() {
        // Returns null when nothing is queued, so callers can poll in a loop until null.
        if ( currentEvents.Count > 0 ) {
            return currentEvents.Dequeue();
        }
        
        return null;
    }
    
    /// <summary>
    /// Reports only pending timed events; events already waiting in currentEvents are not counted.
    /// </summary>
    public bool HasEvents() {
    	return timedEvents.HasEvents();
    }
    
    public void ResetSettings() {
        // Clears the undo history, so Rewind cannot step back past a reset.
        EventStack.Reset();
        endType         = EndType.None;
        turns           = 0;
        rowsMade        = 0;
        score           = 0;
        coins			= 0;
        finishingGame   = false;
        usedSpecial    = false;
        screwBlast     = false;
        rowBlast       = false;

        multiplier      = 1;
        // Reads boosts, so the caller must assign boosts before this runs, as Reset does.
        if (HasBoost(9)) {
            MaxMultiplier = 6;
        } else {
            MaxMultiplier = 5;
        }
        MultiplierDelay = 5;
        
        // Needs the table already laid out, because it asks the table whether a push is possible.
        SelectRandomSquare();
        
        // Sized for 60 turns. Both arrays are indexed by turns, and ShouldDecreaseMultiplier also
        // writes at turns + 1.
        rowsPerTurn = new int[ 60 ];
        carryRow    = new bool[ 60 ];
    }
    
    public void Reset( GameMode          gameMode, 
                       int[]             boosts,
                       MissionsDelegate  missionDelegate ) {
        
        // Stored first because ResetSettings and the mission checks below read boosts and
        // missionDelegate.
        this.boosts           = boosts;
        this.gameMode         = gameMode;
        this.missionDelegate  = missionDelegate;
        
        // Tutorial
        if ( gameMode == GameMode.ClassicTutorial1 ) {
            // Both tutorials load a fixed layout from a text description parsed by Table.ReadFrom,
            // with no random marbles.
            table.ReadFrom( "0220 0011 2011 x "+
            				"0000 x " +
            				"0111 0020 2210 x " +
            				"2200 2200 0100 " +
            				"1101 2020 x" );
            orbList.Reset( gameMode );
            phase = Phase.PlaceOrb;
            tutorialMode = true;
        } else if ( gameMode == GameMode.ClassicTutorial2 ) {
            table.ReadFrom( "0220 0011 2011 x "+
            				"0000 x " +
            				"0111 0020 x 2210 " +
            				"1202 2200 0100 " +
            				"1101 2020 x" );
            orbList.Reset( gameMode );
            phase = Phase.PlaceOrb;
            tutorialMode = true;
        }
        // Reset without tutorial
        else if ( gameMode == GameMode.Versus ) {
            // Versus lays out random squares only, with no pre-placed marbles, and passes false in
            // place of the extra-orbs boost.
            System.Random random = new System.Random();

            orbList.Reset( gameMode, false );
            GenerateRandomPosition( random );
            phase = Phase.PlaceOrb;
            tutorialMode = false;
        } else {
            System.Random random = new System.Random();

            // Boost 6 changes the orb list, and boost 4 asks for the first starting marble pair to
            // be special.
            orbList.Reset( gameMode, HasBoost( 6 ) );
            GenerateRandomPosition( HasBoost( 4 ), random );
            phase = Phase.PlaceOrb;
            tutorialMode = false;
        }
        
        // Runs after the layout so that SelectRandomSquare sees the new table; it also zeroes the
        // counters.
        ResetSettings();
        
        // Process boosts that count towards missions
        if (HasBoost( (int)Boost.Rewind )) {
            DidCompleteMission( MissionType.EquipRewind );
        }
        if (HasBoost( 4 )) {
            DidCompleteMission( MissionType.EquipSuperStart );
        }
        if (HasBoost( 6 )) {
            DidCompleteMission( MissionType.EquipExtraBalls );
        }
        if (HasBoost( 8 )) {
            DidCompleteMission( MissionType.EquipMultiplierCooldown );
        }
        if (HasBoost( 5 )) {
            DidCompleteMission( MissionType.EquipCoinBoost );
        }
        if (HasBoost( 7 )) {
            DidCompleteMission( MissionType.EquipMultiplierMaximizer );
        }
        if (HasBoost( 9 )) {
            DidCompleteMission( MissionType.Equip6xMultiplier );
        }
        if (Has3Bursts()) {
            DidCompleteMission( MissionType.Equip3Bursts );
        }
        
        turns = 0;
        // Turn 0 draws the first orb of the list; NextPhase later draws turns 1, 2 and so on the
        // same way.
        currentOrb = orbList.GetOrb( turns );
    }
    
    public void GenerateRandomPosition( System.Random random ) {
		// Versus overload: lays out random squares and adds no marbles.
		table.GenerateRandomSquarePositions( random );
	}
	
	public void GenerateRandomPosition( bool extraSpecials, System.Random random ) {
		// Retries the whole layout until the start has no completed row and no power square, so
		// the player never begins with an automatic blast.
		bool done = false;
		
		do {
			table.GenerateRandomSquarePositions( random );

			// Places 12 black and 12 white marbles, one of each per pass. Each one picks random
			// cells on the 8 by 8 grid until it finds a cell that has an orb slot and is empty.
			for ( int i = 0; i < 12; i++ ) {
				bool marbleDone = false;

				do {
				    Position pos = new Position( random.Next( 8 ), random.Next( 8 ) );
				
					// GetOrb returns null for grid cells without a square, so both a null slot and
					// an occupied slot cause a new pick.
					if ( table.GetOrb( pos ) != null && table.GetOrb( pos ).IsEmpty ) {
						// Only the first pair (i == 0) becomes special, and only when
						// extraSpecials is set.
						if ( i == 0 && extraSpecials ) {
							table.SetMarble( pos, OrbType.Black, OrbFeature.Special );
						} else {
						    table.SetMarble( pos, OrbType.Black );
						}
						marbleDone = true;
					}
				} while ( !marbleDone );
				
				marbleDone = false;
				
				do {
				    Position pos = new Position( random.Next( 8 ), random.Next( 8 ) );

					if ( table.GetOrb( pos ) != null && table.GetOrb( pos ).IsEmpty ) {
						if ( i == 0 && extraSpecials ) {
							table.SetMarble( pos, OrbType.White, OrbFeature.Special );
						} else {
						    table.SetMarble( pos, OrbType.White );
						}
						marbleDone = true;
					}
				} while ( !marbleDone );
			}
			
			// The table is checked with no session passed in, so the check itself has no effect on
			// this session.
			if ( table.SearchForRows( null, false, true ) == 0 && table.CheckForPowerSquares( null ) == 0 ) {
				done = true;
			} else {
				done = false;
			}
		} while (!done);
	}
    
    /*
     * Boosts state query
     */
    public bool HasBoost( int boost ) {
        // With no boost array every query is false; otherwise the method returns true if any of
        // the first six slots holds the id. For example, slots {4, 6, 0, 0, 0, 0} give true for 4
        // and false for 9.
        if ( boosts == null ) {
            return false;
        }
        
        for ( int i = 0; i < 6; i++ ) {
            if ( boosts[ i ] == boost ) {
                return true;
            }
        }
        
        return false;
    }
    
    public bool Has3Bursts() {
        if ( boosts == null ) {
            return false;
        }
        
        // Counts the slots holding a positive id. For {4, 6, 0, 0, 0, 0} the count is 2, so the
        // result is false; a third equipped boost would make it true.
        int count = 0;
        
        for ( int i = 0; i < 6; i++ ) {
            if ( boosts[ i ] > 0 ) {
                count++;
            }
        }
        
        return ( count >= 3 );
    }
    
    public float TurnsLeft() {
        // Fraction of the orb list still unplayed. With 10 turns taken of 25, the result is 1 -
        // 10/25 = 0.6.
        return 1f - (float)turns / (float)(orbList.CurrentLength);
    }
    
    public int TurnsLeftInt() {
        return orbList.CurrentLength - turns;
    }

    public void Update( float deltaTime ) {
        // Advances the clock of the timed-event list; expired events are handed back to
        // HandleEvent.
        timedEvents.UpdateTime( deltaTime );
    }
    
    public void Rewind( bool fromBomb ) {
        AppEvent appEvent;
        
        // Pops and reverses entries until it has undone one player event, so each call rolls back
        // exactly one player action along with everything that action triggered.
        do {
            appEvent = EventStack.Get();
            if ( appEvent == null ) {
                // An empty stack returns at once and leaves endType and finishingGame unchanged.
                return;
            }
            
            if ( appEvent.IsOrbEvent ) {
                Orb orb = table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex );
                // Orb entries store the orb as it was before the change, and copying that back
                // restores it; a restored bomb also has its counter moved by -1 while the phase is
                // PlaceOrb.
                orb.Copy( appEvent.OrbInfo );
                
                if ( orb.HasBomb && phase == Phase.PlaceOrb ) {
                    orb.UpdateCounter( -1 );
                }
            }
            else if ( appEvent.Type == AppEventType.PlaceOrb ) {
                // Undoing a placement simply empties the slot that received the orb.
                Orb orb = table.squares[ appEvent.OrbSquare ].GetIndexOrb( appEvent.OrbIndex );
                orb.Reset();
            }
            else if ( appEvent.Type == AppEventType.MoveSquare ) {
                bool stop;
                // Consecutive MoveSquare entries are undone together, each by moving its square in
                // the opposite direction. The loop keeps popping while the next entry is also a
                // MoveSquare.
                do {
                    table.MoveSquare( appEvent.Move.Opposite(), false );
                    
                    if ( EventStack.Peek() == AppEventType.MoveSquare ) {
                        appEvent = EventStack.Get();
                        stop = false;
                    } else {
                        stop = true;
                    }
                } while ( !stop );
                
                // The last-move markers are rebuilt from the moves still on the stack after the
                // undone slide is gone.
                ResetPreviousMoves();
            }
            else if ( appEvent.Type == AppEventType.RotateSquare ) {
                // Turning the square by the negated count reverses the rotation.
                table.RotateSquare( appEvent.SquareId, -appEvent.Modifier );
            }
            else if ( appEvent.Type == AppEventType.NextPhase ) {
                // Toggles the phase back. When this returns play to SlideSquare, PrevPhase also
                // steps turns back and restores the previous orb.
                PrevPhase();
            }
            else if ( appEvent.Type == AppEventType.RowCreated ) {
            	// Reverses ShouldIncreaseMultiplier's counters for the current turn. The carry
            	// flag is flipped because each row toggled it.
            	rowsMade--;
				
				rowsPerTurn[ turns ]--;
				carryRow[ turns ] = !carryRow[ turns ];
            }
            else if ( appEvent.Type == AppEventType.UpdateMultiplier ) {
                // Info holds the value before the change, so the old multiplier is restored
                // directly; a MultiplierFly event at (-1, -1) tells the display about it.
                multiplier = appEvent.Info;
                
                AppEvent newEvent = new AppEvent( AppEventType.MultiplierFly );
                newEvent.Info = multiplier;
                newEvent.Position = new Position( -1, -1 );
                currentEvents.Enqueue( newEvent );
            }
            else if ( appEvent.Type == AppEventType.UpdateScore ) {
                // Subtracts the Modifier that HandleEvent added for this entry.
                score -= appEvent.Modifier;
            }
            else if ( appEvent.Type == AppEventType.PowerSquareTick ) {
                score -= appEvent.Modifier;
            }
        } while ( !appEvent.IsPlayerEvent );
        
        // Any undone step may have ended the game, so play is marked as running again.
        endType       = EndType.None;
        finishingGame = false;
    }
    
    private void ResetPreviousMoves() {
        // Clears every square's last-move marker, then sets each from the moves returned by
        // EventStack.GetLastMoves, skipping null entries.
        List<AppEvent> events = EventStack.GetLastMoves();
        
        table.ClearPreviousMoves( this );
        foreach ( AppEvent appEvent in events ) {
            if ( appEvent != null ) {
                table.squares[ appEvent.Move.squareId ].lastMove = appEvent.Move.direction;
            }
	    }
    }
	
	public bool ShouldIncreaseMultiplier( bool row8 ) {
		// Counts one row and stacks a RowCreated entry so Rewind can reverse the counters below.
		rowsMade++;
		
		rowsPerTurn[ turns ]++;
		AppEvent appEvent = new AppEvent( AppEventType.RowCreated );
		EventStack.Add( appEvent );
		
		bool raised = false;
		
		// Rows pay off in pairs within a turn. The first row sets carryRow and returns false; the
		// second clears it and raises the multiplier by 1.
		if ( carryRow[ turns ] ) {
			UpdateMultiplier(1);
			carryRow[ turns ] = false;
			raised = true;
		} else {
		    carryRow[ turns ] = true;
			raised = false;
		}
		
		// An 8-row with boost 7 also adds 6, and UpdateMultiplier clamps the result, so a
		// multiplier of 2 would reach MaxMultiplier. The method returns true here even when the
		// multiplier was already at the cap.
		if ( row8 && HasBoost(7) ) {
		    UpdateMultiplier( 6 );
		    raised = true;
		}
		
		return raised;
	}
	
	private bool ShouldDecreaseMultiplier() {
		// With boost 8 the multiplier drops only after two rowless turns in a row, and not before
		// turn 2. Without it, any rowless turn after turn 0 drops it by 1. For example, a
		// multiplier of 3 on a rowless turn 5 becomes 2.
		if (HasBoost(8)) {
			if (turns > 1 && rowsPerTurn[ turns ] == 0 && rowsPerTurn[ turns - 1 ] == 0) {
                carryRow[ turns ] = false;
				return UpdateMultiplier(-1);
			}
		} else if (turns > 0 && rowsPerTurn[ turns ] == 0) {
		    carryRow[ turns ] = false;
			return UpdateMultiplier(-1);
		}
        // When the multiplier is kept, the carry flag is copied into the next turn's slot, so an
        // unpaired row still counts toward the next pair. It runs before NextPhase increments
        // turns.
        carryRow[ turns + 1 ] = carryRow[ turns ];
		return false;
	}
    
    private void NextPhase( bool fromSquareMove = false ) {
		// The phase toggles first, so the block below that tests for PlaceOrb runs only when a
		// slide has just finished.
		phase = ( phase == Phase.PlaceOrb ? Phase.SlideSquare : Phase.PlaceOrb );
		
        // The session is passed in, so the row search can report rows and scoring back to it.
        int rows = table.SearchForRows( this, true, true );
        if ( rows > 0 ) {
			// In Versus any row ends the game at once; this early return skips the NextPhase entry
			// on EventStack.
			if ( gameMode == GameMode.Versus ) {
	            endType = EndType.Complete;
	            return;
			}
        }
        
        CheckOrbCount();
        
        if ( phase == Phase.PlaceOrb ) {
            if (rows > 0) {
                DidCompleteMission( MissionType.BlastBySlide );
            }
			
			// The multiplier check runs before turns++, so it judges the turn that just ended.
			if (ShouldDecreaseMultiplier()) {
	            AppEvent newEvent = new AppEvent( AppEventType.MultiplierFly );
	            newEvent.Info = Multiplier;
	            newEvent.Position = new Position( -1, -1 );
	            currentEvents.Enqueue( newEvent );
			}
            
            turns++;

            Orb orb = orbList.GetOrb( turns );
            
            int powerSquares = table.CheckForPowerSquares( this );
            // Each return code of CheckForPowerSquares maps to one mission; any other code,
            // including 0, awards nothing.
            if ( powerSquares == 10 ) {
                DidCompleteMission( MissionType.Have2MixedSquares );
            } else if ( powerSquares == 1 ) {
                DidCompleteMission( MissionType.Have1BlackSquare );
            } else if ( powerSquares == 2 ) {
                DidCompleteMission( MissionType.Have1WhiteSquare );
            } else if ( powerSquares == 3 ) {
                DidCompleteMission( MissionType.Have1SpecialBlackSquare );
            } else if ( powerSquares == 4 ) {
                DidCompleteMission( MissionType.Have1SpecialWhiteSquare );
            } else if ( powerSquares == 5 ) {
                DidCompleteMission( MissionType.Have1UberSquare );
            }
            
            // Every bomb counts down by one per completed turn. An explosion ends the game with
            // Bomb and sends -1 to the consecutive-finishes mission.
            table.UpdateBombs( this, -1 );
            
            if ( table.BombExplodes() ) {
                endType = EndType.Bomb;
            
                DidCompleteMissionWithInfo( MissionType.Finish3Consec25Orbs, -1 );
            } else {
                // A null orb means the orb list is exhausted, so the game ends as Complete; the
                // missions awarded depend on whether boost 6 was equipped.
                if ( orb == null ) {
                    endType = EndType.Complete;
                    
                    if (!screwBlast) {
                        DidCompleteMission( MissionType.FinishWithoutScrewClear );
                    }
                    
                    if (HasBoost(6) ) {
                        DidCompleteMission( MissionType.Finish35Orbs );
                    } else {
                        DidCompleteMission( MissionType.Finish25Orbs );
                        DidCompleteMissionWithInfo( MissionType.Finish3Consec25Orbs, 1 );
                        
                        if (!usedSpecial) {
                            DidCompleteMission( MissionType.Finish25OrbsWithoutSpecials );
                        }
                    }
                } else if ( CountOrbs() == Table.MaxSquares * 4 ) {
                    // The board has no empty spot left for the next orb.
                    endType = EndType.Fillup;
                } else {
                    // The next orb's contents are copied into currentOrb, so every holder of the
                    // currentOrb reference sees the new orb.
                    currentOrb.Copy( orb );
                }
            }
        }
        
        // Info records the turn number. Rewind undoes this entry through PrevPhase.
        EventStack.Add( new AppEvent( AppEventType.NextPhase ){ Info = turns });
    }
    
    private void SelectRandomSquare() {
        System.Random random = new System.Random();
        
        bool done = false;
        // Picks a random square and a direction code from 1 to 4 until CanPush allows a push of up
        // to 3; the distance is then chosen from 1 to that limit. For example, a limit of 2 gives
        // random.Next(2) + 1, which is 1 or 2.
        while(!done) {
            randomSquare = random.Next(Table.MaxSquares);
            randomDirection = random.Next(4);
            int distance = table.CanPush( randomSquare, 
                                          new Direction( randomDirection + 1 ), 
                                          3, 
                                          0 );
            if ( distance > 0 ) {
                randomDistance = random.Next( distance ) + 1;
                done = true;
            }
        }
    }
	
	public void PrevPhase() {
		// Inverse of NextPhase's toggle. Real work happens only when this lands on SlideSquare,
		// which means it is undoing the change into PlaceOrb.
		phase = ( phase == Phase.PlaceOrb ? Phase.SlideSquare : Phase.PlaceOrb );
		
		if ( phase == Phase.SlideSquare ) {
            // Clears the carry flag of the turn being abandoned, then restores the previous turn's
            // orb and raises each bomb counter by 1 to undo NextPhase's countdown.
            carryRow[ turns ] = false;

			turns--;
			currentOrb.Copy( orbList.GetOrb( turns ) );
		
		    table.UpdateBombs( this, 1 );
		}
	}
	
    /*
     * Player actions
     */
    public bool PlaceOrb( int line, int column ) {
        // Placement is ignored outside the PlaceOrb phase; the caller gets false.
        if ( phase != Phase.PlaceOrb ) {
            return false;
        }
        
        Orb orb = table.GetOrb( line, column );
        
        orb.Copy( currentOrb );
        
        // The undo entry is stacked before NextPhase, so Rewind undoes the phase change first and
        // the placement after it.
        AppEvent appEvent = new AppEvent( AppEventType.PlaceOrb );
        appEvent.OrbInfo = currentOrb;
        appEvent.SetPosition( orb.SquareId, orb.Index );
        EventStack.Add( appEvent );
        
        NextPhase();
        
        return true;
    }
    
    public void ClearMoves() {
        // Clears all four pending move slots. A square left blocked or ScrewBlocked by the pending
        // move is reverted first, so it does not stay marked.
        for ( int i = 0; i < 4; i++ ) {
            if ( table.squareMoves[ i ] != null ) {
            	if ( table.squares[ table.squareMoves[ i ].squareId ].IsBlocked ||
            		 table.squares[ table.squareMoves[ i ].squareId ].GetState() == Square.State.ScrewBlocked ) {
					table.squares[ table.squareMoves[ i ].squareId ].RevertStateBack();
					
				}
				
				table.squareMoves[ i ] = null;
            }
        }
    }
    
    public int CanPush( int fromLine, int fromColumn, int toLine, int toColumn ) {
        ClearMoves();

        Direction direction = Direction.GetDirectionBetween( new Position( fromLine, fromColumn ),
                                                             new Position( toLine,   toColumn ) );
        
        // The distance is the larger of the line and column gaps; for example, (1,1) to (1,4)
        // gives 3.
        int distance = Math.Max( Math.Abs( toLine - fromLine ), Math.Abs( toColumn - fromColumn ) );
        
        // A non-standard direction other than None, or a distance over 4, records one rejected
        // move on the source square and returns 0, which means no push.
        if ( ( !direction.IsStandard && !direction.IsSameAs( Direction.None ) ) || distance > 4 ) {

            table.squareMoves[ 0 ] = new SquareMove( table.squareId[ fromLine, fromColumn ],
                                                     direction, 0, 
                                                     true );
			
            return 0;
        }
        
        return table.CanPush( table.squareId[ fromLine, fromColumn ],
                              direction,
                              distance,
                              0 );
    }
    
    public bool IsScrewed( int squareId ) {
        return table.squares[squareId].IsScrewed;
    }

    public bool UpdateMove() {
        if ( phase != Phase.SlideSquare ) {
            return false;
        }

		// A negative result means the move did not complete, so the phase stays and the caller
		// gets false; a result of 2 also completes Slide3.
		int result = table.UpdateMoves( this );
        if ( result >= 0 ) {
            NextPhase( true );
        }
        
        if ( result == 2 ) {
            DidCompleteMission( MissionType.Slide3 );
        }
        
        return result >= 0;
    }
    
    public void RotateSquare( int id, int count ) {
        // Rotation counts as using a special, and its undo entry stores the count so Rewind can
        // turn the square back by the negated count.
        usedSpecial = true;
        table.RotateSquare( id, count );
        DidCompleteMission( MissionType.Use3Rotates );

        EventStack.Add( new AppEvent( AppEventType.RotateSquare ){ SquareId = id, Modifier = count });
        
        // Rotation can finish rows, which are searched and scored immediately instead of waiting
        // for a phase change.
        int rows = table.SearchForRows( this, true, true );
        
        CheckOrbCount();
        
        if ( rows > 0 ) {
            DidCompleteMission( MissionType.BlastByRotate );
            GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.BlastRowRotatingSquare, 100, true );
            GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.Blast50RowsRotatingSquare, 2, false );
        }
    }
    
    public bool DidTapOrb( int line, int column ) {
        Orb orb = table.GetOrb( line, column );
        
        // Only special orbs react; empty cells and ordinary orbs return false.
        if ( orb == null || !orb.IsSpecial ) {
            return false;
        }
        
        orb.SetNextState( AppEventType.UseSpecial );
        orb.UpdateState();
        
        // The tap takes effect twice. The orb's state changes now and a display event is queued
        // now, while a timed UseSpecial fires 0.05 s later so HandleEvent applies it and records
        // it for Rewind.
        TimedAppEvent newEvent = new TimedAppEvent( AppEventType.UseSpecial, 0.05f );
        newEvent.OrbInfo = orb;
        newEvent.SetPosition( orb.SquareId, orb.Index );
        
        AppEvent nextEvent = new AppEvent( AppEventType.UseSpecial );
        nextEvent.OrbInfo = orb;
        nextEvent.Position = new Position( line, column );
        currentEvents.Enqueue( nextEvent );
        
        timedEvents.Add( newEvent );
        
        return true;
    }
    
    public bool UpdateMultiplier(int modifier) {
		AppEvent appEvent = new AppEvent( AppEventType.UpdateMultiplier );
		// Info keeps the value before the change, which is what Rewind restores.
		appEvent.Info = multiplier;
		
		int actualModifier = modifier;

		multiplier += modifier;
		
		bool increased = true;
		// The result is clamped to the range 1 to MaxMultiplier. For example, 4 + 6 = 10 with a
		// cap of 5 gives 5, and the recorded Modifier becomes 6 - (10 - 5) = 1. It returns false
		// only when clamped at 1 (for example 1 - 1 = 0), so a drop from 3 to 2 returns true.
		if ( multiplier < 1 ) {
		    multiplier = 1;
		    increased = false;
		} else if ( multiplier > MaxMultiplier ) {
            actualModifier -= multiplier - MaxMultiplier;
            multiplier = MaxMultiplier;
        }
		
		// Threshold missions are checked after every change; DidCompleteMission skips any already
		// completed.
		if ( multiplier >= 2 ) {
		    DidCompleteMission( MissionType.Reach2Multiplier );
		}
		if ( multiplier >= 3 ) {
		    DidCompleteMission( MissionType.Reach3Multiplier );
		}
		if ( multiplier >= 4 ) {
		    DidCompleteMission( MissionType.Reach4Multiplier );
		    DidCompleteMission( MissionType.Reach4Multiplier2 );
		}
		if ( multiplier >= 5 ) {
		    DidCompleteMission( MissionType.Reach5Multiplier );
		}
		if ( multiplier >= 6 ) {
		    DidCompleteMission( MissionType.Reach6Multiplier );
		}
		
		appEvent.Modifier = actualModifier;
		EventStack.Add( appEvent );
		
		return increased;
	}
    
    public float GetHighestDelay() {
        return timedEvents.GetHighestDelay();
    }
    
    public void FinishGame( bool fromPause, bool bombDelay ) {
        // Runs at most once until ResetSettings or Rewind clears finishingGame.
        if ( finishingGame ) {
            return;
        }
        
        // Quitting from pause ends the game as Quit and sends -1 to the consecutive-finishes
        // mission; finishing normally grants achievements for each equipped boost.
        if ( fromPause ) {
            endType = EndType.Quit;
            
            DidCompleteMissionWithInfo( MissionType.Finish3Consec25Orbs, -1 );
        } else {
            if ( HasBoost(1) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.FinishedWithSuperFinishBoostEquiped, 100, true );
            }
            if ( HasBoost((int)Boost.Rewind) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWithRewindBoostEquiped, 100, true );
            }
            if ( HasBoost(4) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWithSuperStartBoostEquiped, 100, true );
            }
            if ( HasBoost(6) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWith10ExtraBallsBurstEquiped, 100, true );
            }
            if ( HasBoost(8) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWith1MultiplierCooldownBurstEquiped, 100, true );
            }
            if ( HasBoost(5) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWith20CoinsBoostEquiped, 100, true );
            }
            if ( HasBoost(7) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWithMultiplierMaximizerBoostEquiped, 100, true );
            }
            if ( HasBoost( 9 ) ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.PlayedWithX6MultiplierBoostEquiped, 100, true );
            }
        }

        finishingGame = true;
        
        // The end sequence starts after every pending timed event has played. For example, a
        // highest delay of 1.0 gives 1.25 s, and with bombDelay 1.0 + 0.25 + 1.0 + 0.5 = 2.75 s.
        float delay = timedEvents.GetHighestDelay() + 0.25f + ( bombDelay ? PowerSquareDelay + 0.5f : 0f );
        float firstDelay = delay;
        
        int superFinishBonus = 0;
        // With boost 1, every special orb and then every gray orb blows up for a bonus scaled by
        // the current multiplier. Each one explodes at the current delay, is removed and shows its
        // bubble 0.05 s later, and the next one starts 0.2 s after it.
        if ( HasBoost(1) ) {
            int specialBonus = Table.GetSpecialBonus() * multiplier;
            
            for ( int i = 0; i < Table.MaxSquares; i++ ) {
                Square square = table.GetSquare( i );
                
                for ( int j = 0; j < 4; j++ ) {
                    Orb orb = square.GetOrb( j );
                    
                    if ( orb.IsSpecial ) {
                        superFinishBonus += specialBonus;
                        // Each square covers a 2 by 2 block of cells. Orb index j gives the row
                        // offset j / 2 and the column offset j % 2, so index 3 lands one line down
                        // and one column right of the block's corner.
                        Position  pos     = square.position * 2 + new Position( j / 2, j % 2 );
                        
                        TimedAppEvent orbRemoved = new TimedAppEvent( AppEventType.RemoveOrb, delay + 0.05f );
                        orbRemoved.OrbInfo = orb;
                        orbRemoved.SetPosition( orb.SquareId, orb.Index );
                        
                        TimedAppEvent newEvent = new TimedAppEvent( AppEventType.OrbExplosion, delay );
                        newEvent.OrbInfo  = orb;
                        newEvent.Position = pos;
                        
                        TimedAppEvent bubbleEvent = new TimedAppEvent( AppEventType.ScoreBubble, delay + 0.05f );
                        // The bubble shows ten times the bonus added to the score; the same factor
                        // is used for gray orbs below.
                        bubbleEvent.Info     = specialBonus * 10;
                        bubbleEvent.Position = pos;
                        
                        AppEvent.Handler.AddEvent( newEvent );
                        AppEvent.Handler.AddEvent( orbRemoved );
                        AppEvent.Handler.AddEvent( bubbleEvent );
                        
                        delay += 0.2f;
                    }
                }
            }
            
            int uberBonus = Table.GetUberBonus() * multiplier;
            
            for ( int i = 0; i < Table.MaxSquares; i++ ) {
                Square square = table.GetSquare( i );
                
                for ( int j = 0; j < 4; j++ ) {
                    Orb orb = square.GetOrb( j );
                    
                    if ( orb.IsGray ) {
                        superFinishBonus += uberBonus;
                        
                        Position  pos     = square.position * 2 + new Position( j / 2, j % 2 );
                        
                        TimedAppEvent orbRemoved = new TimedAppEvent( AppEventType.RemoveOrb, delay + 0.05f );
                        orbRemoved.OrbInfo = orb;
                        orbRemoved.SetPosition( orb.SquareId, orb.Index );
                        
                        TimedAppEvent newEvent = new TimedAppEvent( AppEventType.OrbExplosion, delay );
                        newEvent.OrbInfo  = orb;
                        newEvent.Position = pos;
                        
                        TimedAppEvent bubbleEvent = new TimedAppEvent( AppEventType.ScoreBubble, delay + 0.05f );
                        bubbleEvent.Info     = uberBonus * 10;
                        bubbleEvent.Position = pos;
                        
                        AppEvent.Handler.AddEvent( newEvent );
                        AppEvent.Handler.AddEvent( orbRemoved );
                        AppEvent.Handler.AddEvent( bubbleEvent );
                        
                        delay += 0.2f;
                    }
                }
            }
            
            if ( superFinishBonus > 0 ) {
                DidCompleteMission( MissionType.BlastSuperFinish );
            }
            
            // The whole bonus is added in one UpdateScore event at the first explosion time;
            // HandleEvent adds Modifier to the score then.
            TimedAppEvent gameBonus = new TimedAppEvent( AppEventType.UpdateScore, firstDelay );
            gameBonus.Info     = score;
            gameBonus.Modifier = superFinishBonus;
            AppEvent.Handler.AddEvent( gameBonus );
            
            // EndGame is scheduled 0.25 s after the last explosion; tutorials wait an extra 1.5 s
            // instead.
            AppEvent.Handler.AddEvent( new TimedAppEvent( AppEventType.EndGame, delay + 0.25f ) );
        } else if ( tutorialMode ) {
            AppEvent.Handler.AddEvent( new TimedAppEvent( AppEventType.EndGame, delay + 1.5f ) );
        } else {
            AppEvent.Handler.AddEvent( new TimedAppEvent( AppEventType.EndGame, delay ) );
        }

        // The bonus has not reached score yet, so the thresholds test the sum. Each comparison is
        // strict: a total of exactly 2000 does not complete Score2k.
        if ( score + superFinishBonus > 2000 ) {
            DidCompleteMission( MissionType.Score2k );
        }
        if ( score + superFinishBonus > 3500 ) {
            DidCompleteMission( MissionType.Score3_5k );
        }
        if ( score + superFinishBonus > 5000 ) {
            DidCompleteMission( MissionType.Score5k );
        }
        if ( score + superFinishBonus > 6500 ) {
            DidCompleteMission( MissionType.Score6_5k );
        }
        if ( score + superFinishBonus > 8000 ) {
            DidCompleteMission( MissionType.Score8k );
        }
        if ( score + superFinishBonus > 10000 ) {
            DidCompleteMission( MissionType.Score10k );
        }
        if ( score + superFinishBonus > 12000 ) {
            DidCompleteMission( MissionType.Score12k );
        }
        if ( score + superFinishBonus > 14000 ) {
            DidCompleteMission( MissionType.Score14k );
        }
        if ( score + superFinishBonus > 16000 ) {
            DidCompleteMission( MissionType.Score16k );
        }
        if ( score + superFinishBonus > 18000 ) {
            DidCompleteMission( MissionType.Score18k );
        }
        if ( score + superFinishBonus > 20000 ) {
            DidCompleteMission( MissionType.Score20k );
        }
        if ( score + superFinishBonus > 22000 ) {
            DidCompleteMission( MissionType.Score22k );
        }
        if ( score + superFinishBonus > 24000 ) {
            DidCompleteMission( MissionType.Score24k );
        }
        if ( score + superFinishBonus > 26000 ) {
            DidCompleteMission( MissionType.Score26k );
        }
        if ( score + superFinishBonus > 28000 ) {
            DidCompleteMission( MissionType.Score28k );
        }
        if ( score + superFinishBonus > 50000 ) {
            DidCompleteMission( MissionType.Score50k );
        }
        if ( score + superFinishBonus > 100000 ) {
            DidCompleteMission( MissionType.Score100k );
        }
        if ( score + superFinishBonus > 200000 ) {
            DidCompleteMission( MissionType.Score200k );
        }
    }
    
    /*
     * Public getters
     */
    public Orb GetOrb( Position pos ) {
        return table.GetOrb( pos );
    }
    
    public Orb GetOrb( int line, int column ) {
        return table.GetOrb( new Position( line, column ) );
    }
    
    public Square GetSquare( int id ) {
        // -1 is the squareId value that yields null, so the line/column overloads also return null
        // for such cells.
        if ( id == -1 ) {
            return null;
        }
        return table.squares[ id ];
    }

    public Square GetSquare( int line, int column ) {
        return GetSquare( table.squareId[ line, column ] );
    }
	
    public Square GetSquare( Position pos ) {
        return GetSquare( table.squareId[ pos.line, pos.column ] );
    }
    
    public int GetSquareId( int line, int column ) {
        return table.squareId[ line, column ];
    }
    
    public SquareMove[] GetSquareMoves() {
        return table.squareMoves;
    }
    
    public Position GetBombPos() {
        return table.GetBombPos();
    }
    
    public int Score {
        get {
            return score;
        }
    }
    
    public int Turns {
        get {
            return turns;
        }
    }
    
    public EndType GetEndType() {
        return endType;
    }
    
    public bool IsOver {
        get {
            return ( endType != EndType.None );
        }
    }
    
    public int GetCoins() {
        // Boost 5 adds 5 % of the coins, rounded down by integer division: 45 coins become 45 + 2
        // = 47. The stored count itself stays raw.
        if ( HasBoost( 5 ) ) {
            return coins + ( coins / 20 );
        }
        return coins;
    }

    public bool HasCoinBoost() {
        return HasBoost( 5 );
    }
    
    public int Multiplier {
        get {
            return multiplier;
        }
    }

    public string GetTableDescription() {
        return table.ToShownString();
    }
	
	public int Rows {
		get {
			return rowsMade;
		}
	}
    
    public bool HasOrbs( int squareId ) {
        return table.squares[ squareId ].HasOrbs();
    }
    
    public bool HasBomb {
        get { return table.HasBombs(); }
    }
    
    public bool HasScrews {
        get { return table.HasScrews(); }
    }
    
    public bool HasPowerSquares {
        get { return table.HasPowerSquares( null ); }
    }
    
    public bool HasUberOrb {
        get { return table.HasUberOrb(); }
    }
    
    public bool BombExplodes {
        get { return table.BombExplodes(); }
    }
    
    public int GetMinCounter() {
        return table.GetMinCounter();
    }
    
    public int ChangesLeft {
        get { return table.ChangesLeft; }
    }
    
    public int RotatesLeft {
        get { return table.RotatesLeft; }
    }
    
    public void CheckOrbCount() {
        // Recounts the board for each threshold. The low-count missions need fewer than 18, 14 or
        // 10 orbs, and the high-count ones need 36 or 39 orbs with no row blasted so far this
        // game.
        if ( CountOrbs() < 18 ) {
            DidCompleteMission( MissionType.HaveUnder18Orbs );
        }
        if ( CountOrbs() < 14 ) {
            DidCompleteMission( MissionType.HaveUnder14Orbs );
        }
        if ( CountOrbs() < 10 ) {
            DidCompleteMission( MissionType.HaveUnder10Orbs );
        }
        if ( CountOrbs() >= 36 && !rowBlast ) {
            DidCompleteMission( MissionType.Have36Orbs );
        }
        if ( CountOrbs() >= 39 && !rowBlast ) {
            DidCompleteMission( MissionType.Have39Orbs );
        }
    }
    
    public bool ChangeOrbColor( int line, int column ) {
        // usedSpecial and the change missions are set before the state change is tried, so they
        // apply even when UpdateState refuses.
        usedSpecial = true;
        Orb orb = table.GetOrb( line, column );
        
        AppEvent appEvent = new AppEvent( AppEventType.ChangeOrbType );
        appEvent.OrbInfo = orb;
        appEvent.SetPosition( orb.SquareId, orb.Index );
        
        DidCompleteMission( MissionType.Use3Changes );
        DidCompleteMission( MissionType.Use10Changes );
        
        // Rows made by the colour change are searched at once, and the undo entry is stacked only
        // when the change succeeded.
        if ( orb.UpdateState( AppEventType.ChangeOrbType ) ) {
            int rows = table.SearchForRows( this, true, true );
            
            CheckOrbCount();
            
            if ( rows > 0 ) {
                DidCompleteMission( MissionType.BlastByChange );
            }
            
            EventStack.Add( appEvent );
            return true;
        }
        
        return false;
    }
    
    public bool Unscrew( int line, int column ) {
        Orb orb = table.GetOrb( line, column );
        
        AppEvent appEvent = new AppEvent( AppEventType.UnscrewOrb );
        appEvent.OrbInfo = orb;
        appEvent.SetPosition( orb.SquareId, orb.Index );
        
        // Stacked and credited only when the orb accepts the unscrew. The combined mission
        // receives 12 here and 11 from Defuse.
        if ( orb.UpdateState( AppEventType.UnscrewOrb ) ) {
            EventStack.Add( appEvent );
            
            DidCompleteMission( MissionType.UseUnscrew );
            DidCompleteMission( MissionType.Use5Unscrew );
            DidCompleteMissionWithInfo( MissionType.UseDefuseAndUnscrew, 12 );
            
            GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.UnscrewScrewBall, 100, true );
            GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.Unscrew50ScrewBalls, 2, false );
            
            return true;
        }
        
        return false;
    }
    
    public bool Defuse( int line, int column ) {
        Orb orb = table.GetOrb( line, column );
        
        AppEvent appEvent = new AppEvent( AppEventType.DefuseBomb );
        appEvent.OrbInfo = orb;
        appEvent.SetPosition( orb.SquareId, orb.Index );
        
        // The counter is read before defusing, so the one-turn-left achievement sees the value the
        // bomb had before the change.
        int counter = orb.GetCounter();
        
        if ( orb.UpdateState( AppEventType.DefuseBomb ) ) {
            EventStack.Add( appEvent );
            
            DidCompleteMission( MissionType.Use1Defuse );
            DidCompleteMissionWithInfo( MissionType.UseDefuseAndUnscrew, 11 );
            
            GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.DefuseABomb, 100, true );
            if ( counter == 1 ) {
                GameCenterController.Default.DidCompleteAchievement( GameCenterController.AchievementType.DefuseBombWithOneMoreTurnOnTimer, 100, true );
            }
            
            return true;
        }
        
        return false;
    }
    
    public string GetStack() {
        return EventStack.ToString();
    }
    
    public void RemoveBomb( Position pos ) {
        Orb orb = GetOrb( pos );
        
        AppEvent appEvent = new AppEvent( AppEventType.RemoveOrb );
        appEvent.OrbInfo = orb;
        appEvent.SetPosition( orb.SquareId, orb.Index );
        
        // The undo entry is stacked before the orb's state changes.
        EventStack.Add( appEvent );
        orb.UpdateState( AppEventType.RemoveOrb );
    }
    
    public void DidCompleteMission( MissionType missionType ) {
        // Silently ignored in tutorials and right after a level advance.
        if ( tutorialMode || missionDelegate.JustAdvanced ) {
            return;
        }
        
        // Mission types come in groups of three: integer division by 3 gives the group, so type 14
        // is in group 4. Only missions in the current LevelGroup that are not yet completed are
        // passed on, with info 0.
        int missionGroup = (int)missionType / 3;
        if ( missionGroup == missionDelegate.LevelGroup && 
                !missionDelegate.MissionCompleted( missionType ) ) {
            missionDelegate.DidCompleteMission( missionType, 0 );
        }
    }
    
    public void DidCompleteMissionWithInfo( MissionType missionType, int info ) {
        // Same tutorial and just-advanced guards as DidCompleteMission, but the group here comes
        // from Levels rather than LevelGroup.
        if ( tutorialMode || missionDelegate.JustAdvanced ) {
            return;
        }
        
        int missionNumber = (int)missionType;
        // Levels is rounded down to a multiple of three, and only the three mission types starting
        // there are accepted. For example, Levels 14 gives groupStart 12, which accepts types 12, 13
        // and 14.
        int groupStart = missionDelegate.Levels - ( missionDelegate.Levels % 3 );
        if ( missionNumber >= groupStart &&
             missionNumber < ( groupStart + 3 ) &&
             !missionDelegate.MissionCompleted( missionType ) ) {
            missionDelegate.DidCompleteMission( missionType, info );
        }
    }
        
    public void AddCoins( int amount ) {
        // Stores the raw coin count; the boost 5 bonus is applied only when GetCoins reads it.
        coins += amount;
    }
    
    public void DidBlastScrew() {
        screwBlast = true;
    }
    
    public void DidBlastRow() {
        rowBlast = true;
    }
    
    public int CountOrbs() {
        int count = 0;
        
        for ( int i = 0; i < Table.MaxSquares; i++ ) {
            // Sums every square's own orb count, up to MaxSquares * 4 when the board is full;
            // NextPhase uses that full total to end the game as Fillup.
            count += table.GetSquare(i).CountOrbs();
        }
        
        return count;
    }
}
}
