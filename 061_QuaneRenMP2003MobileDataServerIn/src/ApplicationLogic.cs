/*
 * Drives a barcode-scanning kiosk through a small state machine held in one shared instance. It
 * loads the settings and screensaver options, fetches or changes a receipt on the server, shows
 * the receipt, shows an error with a countdown, or runs a picture slideshow when the kiosk is
 * idle. Every change of currState goes through SetState, which checks the move, runs the leave
 * step of the old state and then the enter step of the new one, and raises Started/Stoped events
 * for the display side. Server requests run as SessionClient threads whose end handlers read the
 * result and call SetState again, so control loops between the sync and show states. The first
 * call must be SetState(eInitSett) from eNone, because InitSettings creates the device, the error
 * timer and the cached settings that every later step reads.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using QuaneRen.Globals;
using QuaneRen.Globals.Mobile;
using QuaneRen.Globals.Threads;
using QuaneRen.MP2003.MobileDataServer;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;

namespace QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100
{
/// <summary>
/// Lazy singleton obtained through GetUniqueInstance; the constructor is protected and does no
/// setup, all of which happens on entering eInitSett.
/// </summary>
public class ApplicationLogic
{
	/// <summary>
	/// Passed as the encoding argument of every request this class sends to the server.
	/// </summary>
	private const int encoding = 1200;
	/// <summary>
	/// Length of the error countdown in seconds; when it ends the machine moves to the
	/// ErrParam.NextState stored by SetStateErr.
	/// </summary>
	private const int errShowTimeSec = 10;
	/// <summary>
	/// Appended to the executable's directory to form scrSaverPath, the folder the slideshow reads
	/// pictures from and whose path is sent in the screensaver query.
	/// </summary>
	private const string scrSaverDirName = "ScrSaver";

#region Использование ApplicationLogic в режиме singleton ---------------------	
	/// <summary>
	/// Carries the receipt operation and scanned code into eReceiptSync. Oper is writable because
	/// OnReceiptEndEvent changes it from eNewReceipt to eAddItem when a newly created receipt must
	/// be followed by adding Code.
	/// </summary>
	public class ReceiptSyncParam
	{
		private QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum oper;
		private string code;

		public ReceiptSyncParam(QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum oper, string code)
		{
			this.oper = oper;
			this.code = code;
		}

		public QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum Oper
		{
			get
			{
				return oper;
			}
			set
			{
				oper = value;
			}
		}
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
	}
	/// <summary>
	/// Payload of the receipt show events. The parameterless constructor gives an empty list, used
	/// when leaving for the slideshow; passing null leaves Receipt null, as after an error
	/// countdown or when leaving for any other state.
	/// </summary>
	public class ReceiptShowParam
	{
		private ArrayList receipt;

		public ReceiptShowParam()
		{
			receipt = new ArrayList();
		}
		public ReceiptShowParam(ArrayList receipt)
		{
			this.receipt = receipt;
		}

		public ArrayList Receipt
		{
			get
			{
				return receipt;
			}
		}
	}
	/// <summary>
	/// Tells eErr what message to show and which state to enter once its countdown ends;
	/// OnErrTimerEndEvent accepts only eReceiptShow or eReceiptSync there and throws for any other
	/// value.
	/// </summary>
	public class ErrParam
	{
		private State nextState;
		private string info;
		
		public ErrParam(State nextState, string info)
		{
			this.nextState = nextState;
			this.info = info;
		}

		public State NextState
		{
			get
			{
				return nextState;
			}
		}
		public string Info
		{
			get
			{
				return info;
			}
		}
	}
	private static ApplicationLogic _this = null;
	/// <summary>
	/// On a static method Synchronized locks on the type, so two threads calling this at once
	/// cannot each create an instance.
	/// </summary>
	[MethodImpl( MethodImplOptions.Synchronized )]
	public static ApplicationLogic GetUniqueInstance()
	{
		if ( _this == null )
			_this = new ApplicationLogic();
		
		return _this;
	}
	protected ApplicationLogic()
	{
	}
#endregion

#region Состояния ApplicationLogic ---------------------------------------------
	/// <summary>
	/// eNone is only the starting value. ValidateSwitch lets eExit through from any state, and its
	/// enter step stops the timers and releases the scanner.
	/// </summary>
	public enum State 
	{
		eNone,
		eComponentsShow,
		eErr,
		eExit,
		eInitSett,
		eReceiptShow,
		eReceiptSync,
		eSlideShow
	}
	/// <summary>
	/// currState is read by LeaveState, EnterState and OnScanNotify; nextState only holds the state
	/// eErr moves to after its countdown.
	/// </summary>
	private State currState = State.eNone;
	private State nextState = State.eNone;
#endregion

#region Настройки хранящиеся в файле -------------------------------------------
	/// <summary>
	/// Keys of the settings Hashtable and, through ToString, the parameter names in the XML
	/// settings file.
	/// </summary>
	protected enum FileSettEnum
	{
		PDTID,
		ServerAddress,
		ServerPort
	}
#endregion

#region Класс ErrTimer ---------------------------------------------------------
	/// <summary>
	/// Error countdown thread: from start it reports the remaining whole seconds about twice a
	/// second until the set time has passed or a stop is requested.
	/// </summary>
	private class ErrTimer : SafeThread
	{
        public delegate void InfoEventHandler ( object sender, int seconds );
		private InfoEventHandler infoEvent = null;
        public event InfoEventHandler InfoEvent
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                infoEvent += value;
            }
            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                infoEvent -= value;
            }
        }
        protected void OnInfo ( int seconds )
        {
            if ( infoEvent != null ) 
                infoEvent ( this, seconds );
        }

		private int seconds = 0;

		public ErrTimer ( int seconds )
		{
			this.seconds = seconds;
		}

		protected override void ThreadProc ()
		{
			// The deadline is fixed once at start and the remaining time is recomputed from the
			// clock after each 500 ms sleep, so slow wakeups do not stretch the countdown.
			DateTime afterSeconds = DateTime.Now + new TimeSpan ( 0, 0, seconds );
			TimeSpan timeSpan = afterSeconds - DateTime.Now;
			
			while ( !stopEvent.WaitOne ( 0, false ) && TimeSpan.Compare ( timeSpan, TimeSpan.Zero ) > 0 )
			{
				// Seconds is the seconds component of what is left, so 9.6 s remaining is reported
				// as 9 and anything under one second as 0. The report is raised on the countdown
				// thread and passed on as ErrInfoEvent.
				OnInfo ( timeSpan.Seconds );
				Thread.Sleep ( 500 );
				timeSpan = afterSeconds - DateTime.Now;
			}
		}

		protected override string StartComment ()
		{
			return "";
		}
		protected override string EndComment ()
		{
			return "";
		}
		protected override string ErrComment ()
		{
			return "";
		}
	}
#endregion

#region Класс ScrSaverTimer ----------------------------------------------------
	/// <summary>
	/// Idle timer: every precision milliseconds it checks whether the deadline set by ResetTimer
	/// has passed and, if so, raises ShowTimeEvent. It keeps raising it on each check until
	/// something moves the deadline.
	/// </summary>
	private class ScrSaverTimer : SafeThread
	{
        public event EventHandler ShowTimeEvent;
        protected void OnShowTime ()
        {
            if ( ShowTimeEvent != null ) 
                ShowTimeEvent ( this, new EventArgs () );
        }

		private int minutes = 0;
		private int precision = 0;
		private DateTime time;
		/// <summary>
		/// Guards minutes and time, which the timer thread reads while SetInterval and ResetTimer
		/// write them from other threads.
		/// </summary>
		private object timeSyncObj = new Object ();

		public ScrSaverTimer ( int minutes, int precision )
		{
			this.minutes = minutes;
			this.precision = precision;
		}

		/// <summary>
		/// The new value is only used when ResetTimer next computes a deadline.
		/// </summary>
		public void SetInterval ( int minutes )
		{
			lock ( timeSyncObj )
			{
				this.minutes = minutes;
			}
		}
		public void ResetTimer () // Сброс таймера. Необходимо вызывать после каждого нажатия кнопки на PDT
		{
			lock ( timeSyncObj )
			{
				// With minutes = 5 the deadline becomes now plus five minutes; ThreadProc compares
				// against it without recomputing it.
				this.time = DateTime.Now + new TimeSpan ( 0, minutes, 0 );
			}
		}
		protected override void ThreadProc ()
		{
			// Sets the first deadline when the thread starts, so idleness counts from the creation
			// of the timer.
			ResetTimer ();
			while ( !stopEvent.WaitOne ( 0, false ) )
			{
				// With the 10000 ms precision used by CreateScrSaverTimer, the slideshow can start
				// up to about 10 s after the deadline.
				Thread.Sleep ( precision );
				TimeSpan timeSpan;
				lock ( timeSyncObj )
				{
					timeSpan = time - DateTime.Now;
				}
				if ( TimeSpan.Compare ( timeSpan, TimeSpan.Zero ) < 0 )
					OnShowTime ();
			}
		}

		protected override string StartComment ()
		{
			return "";
		}
		protected override string EndComment ()
		{
			return "";
		} 
		protected override string ErrComment ()
		{
			return "";
		}
	}
#endregion

#region Класс SlideShowTimer ---------------------------------------------------
	/// <summary>
	/// Slideshow tick: sleeps the given seconds, then raises ShowTimeEvent, and repeats until
	/// stopped, so the first picture appears one full interval after start.
	/// </summary>
	private class SlideShowTimer : SafeThread
	{
        public event EventHandler ShowTimeEvent;
        protected void OnShowTime ()
        {
            if ( ShowTimeEvent != null ) 
                ShowTimeEvent ( this, new EventArgs () );
        }

		private int seconds = 0;

		public SlideShowTimer ( int seconds )
		{
			this.seconds = seconds;
		}

		protected override void ThreadProc ()
		{
			while ( !stopEvent.WaitOne ( 0, false ) )
			{
				// Seconds are converted to milliseconds; a stop request is only noticed once the
				// current sleep ends.
				Thread.Sleep ( seconds * 1000 );
				OnShowTime ();
			}
		}
		
		protected override string StartComment ()
		{
			return "";
		}
		protected override string EndComment ()
		{
			return "";
		}
		protected override string ErrComment ()
		{
			return "";
		}
	}
#endregion

#region Класс для прокрутки рекламных заставок ---------------------------------
	/// <summary>
	/// Cycles through the files of one folder as bitmaps, wrapping to the first file after the
	/// last, and keeps only the most recently loaded bitmap alive.
	/// </summary>
	private class BitmapCreator
	{
		public BitmapCreator ( string dirPath )
		{
			this.dirPath = dirPath;
		}

		private int currIndex = 0;
		private string dirPath = "";
		private FileInfo[] fileInfoList = null;
		private Bitmap bitmap = null;

		public void Load ()
		{
			DirectoryInfo dirInfo = new DirectoryInfo ( dirPath );
			// Takes every file in the folder without filtering; a file that cannot be loaded as a
			// bitmap comes out of GetNext as null.
			fileInfoList = dirInfo.GetFiles ();
			currIndex = 0;
		}
		public Bitmap GetNext ()
		{
			if ( fileInfoList == null || fileInfoList.Length == 0 )
				return null;
			else
			{
				// The previous bitmap is disposed before the next one loads, so a bitmap handed
				// out stays usable only until the following GetNext call.
				if ( bitmap != null )
				{
					bitmap.Dispose ();
					bitmap = null;
				}
				// An unreadable file yields null but the index still advances below, so one bad
				// file costs a single tick and does not stall the show.
				try
				{
					bitmap = new Bitmap ( fileInfoList [ currIndex ].FullName );
				}
				catch ( Exception ) 
				{
					bitmap = null;
				}
				// With 3 files the index runs 0, 1, 2, 0, 1 and so on.
				if ( ++currIndex >= fileInfoList.Length )
					currIndex = 0;
				return bitmap;
			}
		}
		public void ResetIndex ()
		{
			this.currIndex = 0;
		}
		/// <summary>
		/// 0 before Load or for an empty folder; StartSlideShowTimer uses this to avoid starting
		/// the tick when there is nothing to show.
		/// </summary>
		public int Length
		{
			get
			{
				if ( fileInfoList == null ) return 0;
				else return fileInfoList.Length;
			}
		}
	}
#endregion

#region Переменные класса ApplicationLogic -------------------------------------
	/// <summary>
	/// Filled by InitSettings: PDTID and ServerAddress as strings, ServerPort as a boxed int; the
	/// readers cast them back to exactly those types.
	/// </summary>
	private Hashtable settings = new Hashtable ();

	private ErrTimer errTimer = null;
	private ScrSaverTimer scrSaverTimer = null;
	private SlideShowTimer slideShowTimer = null;
	private BitmapCreator bitmapCreator = null;

	/// <summary>
	/// Screensaver options from the server. It stays null if that request failed, and then no idle
	/// timer is created; eSlideShow, whose enter step reads it, is only requested by that timer.
	/// </summary>
	QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.ScrSaverParams scrSaverParam = null;
	/// <summary>
	/// The request last passed into eReceiptSync; OnReceiptEndEvent reads Oper and Code from it to
	/// choose the next step.
	/// </summary>
	private ReceiptSyncParam receiptSyncParam = null;
	private string scrSaverPath = "";
    /// <summary>
    /// Set by InitScaner; the scanner helpers, the button setup and StationID all dereference it,
    /// so they need InitSettings to have run.
    /// </summary>
    private MobileDevice mobileDevice = null;
    
	/// <summary>
	/// Key codes copied by InitButtons from the device; they stay 0 until then.
	/// </summary>
	private int buttonACode = 0;
	private int buttonBCode = 0;
	private int buttonCCode = 0;
	private int buttonDCode = 0;
	private int buttonCDCode = 0;
#endregion

#region События и делегаты ApplicationLogic -------------------------------------
        // Сообщает о начале инициализации настроек
	public event EventHandler InitSettStartedEvent;
	protected void OnInitSettStarted()
	{
		if ( this.InitSettStartedEvent != null )
			this.InitSettStartedEvent ( this, new EventArgs () );
	}
	
	// Сообщает об окончании инициализации настроек
	public event EventHandler InitSettStopedEvent;
	protected void OnInitSettStoped ()
	{
		if ( this.InitSettStopedEvent != null )
			this.InitSettStopedEvent ( this, new EventArgs () );
	}
	
	// Сообщает о запуске показа полученного чека
	public delegate void ReceiptShowStartedEventHandler ( object sender, ReceiptShowParam param );
	public event ReceiptShowStartedEventHandler ReceiptShowStartedEvent;
	protected void OnReceiptShowStarted ( ReceiptShowParam param )
	{
		if ( this.ReceiptShowStartedEvent != null )
			this.ReceiptShowStartedEvent( this, param );
	}
	
	// Сообщает об окончании отображения полученного чека
	public delegate void ReceiptShowStopedEventHandler ( object sender, ReceiptShowParam param );
	public event ReceiptShowStopedEventHandler ReceiptShowStopedEvent;
	protected void OnReceiptShowStoped ( ReceiptShowParam param )
	{
		if ( this.ReceiptShowStopedEvent != null )
			this.ReceiptShowStopedEvent ( this, param );
	}
	
	// Сообщает о запуске синхронизации с сервером
	public event EventHandler ReceiptSyncStartedEvent;
	protected void OnReceiptSyncStarted ()
	{
		if ( this.ReceiptSyncStartedEvent != null )
			this.ReceiptSyncStartedEvent ( this, new EventArgs () );
	}
	
	// Сообщает об окончании синхронизации с сервером
	public event EventHandler ReceiptSyncStopedEvent;
	protected void OnReceiptSyncStoped ()
	{
		if ( this.ReceiptSyncStopedEvent != null )
			this.ReceiptSyncStopedEvent ( this, new EventArgs () );
	}
	
	// Сообщает о запуске ошибки
	public delegate void ErrStartEventHandler ( object sender, string message );
	public event ErrStartEventHandler ErrStartEvent;
	protected void OnErrStart ( string message )
	{
		if ( this.ErrStartEvent != null )
			this.ErrStartEvent ( this, message );
	}
	
	// Сообщает об изменении таймера показа ошибки
	public delegate void ErrInfoEventHandler ( object sender, int seconds );
	public event ErrInfoEventHandler ErrInfoEvent;
	protected void OnErrInfo ( int seconds )
	{
		if ( this.ErrInfoEvent != null )
			this.ErrInfoEvent ( this, seconds );
	}
	
	// Сообщает об окончании показа ошибки
	public event EventHandler ErrStopEvent;
	protected void OnErrStop ()
	{
		if ( this.ErrStopEvent != null )
			this.ErrStopEvent ( this, new EventArgs () );
	}
	
    // Сообщает о запуске SlideShow
	public event EventHandler SlideShowStartedEvent;
	protected void OnSlideShowStarted ()
	{
		if ( this.SlideShowStartedEvent != null )
			this.SlideShowStartedEvent ( this, new EventArgs () );
	}
	
	// Сообщает об отображении нового рисунка SlideShow
	public delegate void SlideShowNextBitmapEventHandler ( object sender, Bitmap bitmap );
	public event SlideShowNextBitmapEventHandler SlideShowNextBitmapEvent;
	protected void OnSlideShowNextBitmap ( Bitmap bitmap )
	{
		if ( this.SlideShowNextBitmapEvent != null ) 
			this.SlideShowNextBitmapEvent ( this, bitmap );
	}

	// Cобытия появления/исчезания рекламных заставок
	public event EventHandler SlideShowStopedEvent;
	protected void OnSlideShowStoped()
	{
		if ( this.SlideShowStopedEvent != null )
			this.SlideShowStopedEvent ( this, new EventArgs () );
	}

	public event EventHandler ComponentsShowStartedEvent;
	protected void OnComponentsShowStarted()
	{
		if ( this.ComponentsShowStartedEvent != null )
			this.ComponentsShowStartedEvent ( this, new EventArgs () );
	}
	
	public event EventHandler ComponentsShowStopedEvent;
	protected void OnComponentsShowStoped()
	{
		if ( this.ComponentsShowStopedEvent != null ) 
			this.ComponentsShowStopedEvent ( this, new EventArgs () );
	}
#endregion

#region Переключение состояний ApplicationLogic --------------------------------
	/// <summary>
	/// Synchronized locks the instance for the whole switch, so calls from session end handlers,
	/// timer events and scanner callbacks are serialized; a nested call from within a handler on
	/// the same thread is not blocked.
	/// </summary>
	[MethodImpl( MethodImplOptions.Synchronized )]
	public bool SetState( State newState, Object param )
	{				
		// Returns false only for a refused slideshow; every other invalid move throws from
		// ValidateSwitch.
		if ( !ValidateSwitch ( newState ) )
			return false;

		// The leave step runs while currState still names the old state; LeaveStateReceiptShow
		// also uses newState to choose its event payload.
		LeaveState( newState ); 

		currState = newState;

		// Dispatches on the updated currState and casts param to the type that state expects, so a
		// param of the wrong type raises InvalidCastException.
		EnterState( param );

		// After every successful switch the screensaver idle countdown restarts.
		OnSwitch();
	
		return true;
	}
	/// <summary>
	/// Allowed moves: eInitSett only from eNone; eReceiptSync from eInitSett, eReceiptShow, eErr,
	/// eSlideShow or eComponentsShow; eReceiptShow from eNone, eErr or eReceiptSync; eErr from
	/// eInitSett or eReceiptSync; eSlideShow and eComponentsShow only from eReceiptShow. A refused
	/// eSlideShow returns false and every other refusal throws; eExit and eNone pass unchecked.
	/// </summary>
	protected bool ValidateSwitch( State newState )
	{
		bool retval = true;

		switch ( newState )
		{
			case State.eInitSett:
                switch ( currState )
				{
					case State.eNone:
						break;
					default:
						throw new ApplicationException ( CultureStrings.InvalidAppState );
				}
				break;
			case State.eReceiptSync:
				switch ( currState )
				{
					case State.eInitSett:
					case State.eReceiptShow:
					case State.eErr:
					case State.eSlideShow:
                    case State.eComponentsShow:
						break;
					default:
						throw new ApplicationException ( CultureStrings.InvalidAppState );
				}
				break;
			case State.eReceiptShow:
				switch ( currState )
				{
					case State.eNone:
					case State.eErr:
					case State.eReceiptSync:
						break;
					default:
						throw new ApplicationException ( CultureStrings.InvalidAppState );
				}
				break;
			case State.eErr:
				switch ( currState )
				{
					case State.eInitSett:
					case State.eReceiptSync:
						break;
					default:
						throw new ApplicationException ( CultureStrings.InvalidAppState );
				}
				break;
			// The idle timer can fire in any state, so refusing the slideshow is quiet and the
			// caller just resets the timer.
			case State.eSlideShow:
				switch ( currState )
				{
					case State.eReceiptShow:
						break;
					default:
						retval = false;
						break;
				}
				break;
			case State.eComponentsShow:
				switch ( currState )
				{
					case State.eReceiptShow:
						break;
					default:
						throw new ApplicationException ( CultureStrings.InvalidAppState );
				}
				break;
			default:
				break;
		}

		return retval;
	}
	
	/// <summary>
	/// eNone and eExit have no leave step.
	/// </summary>
	protected void LeaveState( State newState )
	{
		switch ( currState )
		{
			case State.eNone:
				break;
			case State.eInitSett:
				LeaveStateInitSett();
				break;
			case State.eReceiptSync:
				LeaveStateReceiptSync();
				break;
			case State.eReceiptShow:
				LeaveStateReceiptShow( newState );
				break;
			case State.eErr:
				LeaveStateErr();
				break;
			case State.eSlideShow:
				LeaveStateSlideShow();
				break;
			case State.eComponentsShow:
                LeaveStateComponentsShow();
				break;
			case State.eExit:
				break;
		}
	}
	
	protected void EnterState( Object param )
	{		
		switch ( currState )
		{
			case State.eInitSett:
				SetStateInitSett();
				break;
			case State.eReceiptSync:
				SetStateReceiptSync( ( ReceiptSyncParam ) param );
				break;
			case State.eReceiptShow:
				SetStateReceiptShow( ( ReceiptShowParam ) param );
				break;
			case State.eErr:
				SetStateErr( ( ErrParam ) param );
				break;
			case State.eSlideShow:
				SetStateSlideShow();
				break;
			case State.eExit:
				SetStateExit();
				break;
			case State.eComponentsShow:
				SetStateComponentsShow();
				break;
			default:
				throw new ApplicationException ( CultureStrings.InvalidAppState );
		}
	}	
	/// <summary>
	/// Makes every state change count as activity for the screensaver.
	/// </summary>
	protected void OnSwitch()
	{
		if ( scrSaverTimer != null ) 
			scrSaverTimer.ResetTimer();
	}
#endregion

#region События выполняемые при входе в новое состояние ApplicationLogic -------
	/// <summary>
	/// InitSettings must come first because it prepares the device and settings that
	/// ScrSaverDirSync uses. The dir sync only starts a session; its end handler makes the next
	/// move.
	/// </summary>
	protected void SetStateInitSett()
	{
		OnInitSettStarted();
		
		InitSettings();
		ScrSaverDirSync();
	}
	protected void SetStateReceiptSync( ReceiptSyncParam param ) 
	{
		OnReceiptSyncStarted();
		
		// Stored before the request is sent because the session's end handler reads it.
		receiptSyncParam = param;
		switch ( param.Oper )
		{
			case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt:
				NewReceipt ();
				break;
			case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eAddItem:
				AddReceiptItem( param.Code );
				break;
			case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eRemoveItem:
				RemoveReceiptItem( param.Code );
				break;
			default:
				throw new ApplicationException ( CultureStrings.InvalidBussinessLogicOperation );
		}
	}
	/// <summary>
	/// Turns the scanner on only if it is off, as the slideshow may leave it, then starts it so
	/// codes can be scanned while the receipt is shown.
	/// </summary>
	protected void SetStateReceiptShow( ReceiptShowParam param ) 
	{
		OnReceiptShowStarted( param );
		if ( !ScanerTurnedOn )
			TurnOnScaner();
		StartScaner ();
	}
	protected void SetStateErr( ErrParam param ) 
	{
		// Stored before the countdown starts because the timer's end handler reads it.
		nextState = param.NextState;
		OnErrStart( param.Info );
		errTimer.Start();
	}
	/// <summary>
	/// The options decide whether scanning stays live during the slideshow; if it does, a scan here
	/// starts a new receipt through OnScanNotify.
	/// </summary>
	protected void SetStateSlideShow()
	{
		if ( scrSaverParam.TurnOffScaner )
			TurnOffScaner ();
		else
			StartScaner ();
			
		OnSlideShowStarted();
		StartSlideShowTimer ();
	}
	/// <summary>
	/// Each timer is only asked to stop, with no wait, and then the scanner is released.
	/// </summary>
	protected void SetStateExit()
	{		
		// Остановить все потоки		
		if ( errTimer != null )
			errTimer.AsyncStop();
		if ( scrSaverTimer != null )
			scrSaverTimer.AsyncStop();
		if ( slideShowTimer != null )
			slideShowTimer.AsyncStop();
		
		DisposeScaner ();
	}
	protected void SetStateComponentsShow()
	{
		OnComponentsShowStarted();
	}
#endregion

#region События выполняемые при выходе из состояния ApplicationLogic ------------
	/// <summary>
	/// scrSaverParam is set by the dir-sync handler before it leaves eInitSett, so this is the
	/// first point where the idle timer can be built.
	/// </summary>
	protected void LeaveStateInitSett()
	{
		CreateScrSaverTimer();
		OnInitSettStoped();
	}
	protected void LeaveStateReceiptSync()
	{
		OnReceiptSyncStoped();
	}
	/// <summary>
	/// The scanner is stopped unconditionally; the slideshow receives an empty list and every other
	/// target receives a null receipt.
	/// </summary>
	protected void LeaveStateReceiptShow( State newState ) 
	{
		StopScaner();
		ReceiptShowParam param = null;
		switch ( newState )
		{
			case State.eSlideShow:
				param = new ReceiptShowParam ();
				break;
			default:
				param = new ReceiptShowParam ( null );
				break;
		}
		OnReceiptShowStoped( param );
	}
	protected void LeaveStateErr() 
	{
		OnErrStop();
	}
	protected void LeaveStateSlideShow()
	{
		// Stops only if started, because entering the slideshow may have turned the scanner off
		// instead of starting it.
		if ( ScanerStarted )
			StopScaner();
		StopSlideShowTimer();
		OnSlideShowStoped();
	}
	protected void LeaveStateComponentsShow()
	{
		OnComponentsShowStoped();
	}
#endregion

#region Открытый интерфейс ApplicationLogic -------------------------------------
	/// <summary>
	/// PDTID read from the settings; null before InitSettings has run.
	/// </summary>
	public string ClientID
	{
		get
		{
			return ( string ) settings [ FileSettEnum.PDTID ];
		}
	}
	public string StationID
	{
	    get
	    {
	        return mobileDevice.StationID;
	    }
	}
	/// <summary>
	/// Constant context passed to every session this class opens.
	/// </summary>
	public int DefaultContextID
	{
		get
		{
			return 1;
		}
	}
	/// <summary>
	/// Asks the error countdown thread to stop; the timer exists only after InitSettings.
	/// </summary>
	public void StopErrTimer()
	{
		errTimer.AsyncStop();
	}
	/// <summary>
	/// A new receipt with an empty code means the end handler just shows the fetched receipt
	/// without adding an item.
	/// </summary>
	public void StopSlideShow()
	{
		ReceiptSyncParam param = new ReceiptSyncParam ( 
			QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt,
			"" );
		
		this.SetState ( State.eReceiptSync, param );
	}
	public void StopComponentsShow()
	{
		ReceiptSyncParam param = new ReceiptSyncParam ( 
			QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt,
			"" );
		
		this.SetState ( State.eReceiptSync, param );
	}
	/// <summary>
	/// Restarts the screensaver idle countdown, not the slideshow tick, and does nothing before the
	/// idle timer exists.
	/// </summary>
	public void ResetSlideShowTimer()
	{
		if ( scrSaverTimer != null ) 
			scrSaverTimer.ResetTimer();
	}
#endregion

#region Открытый интерфейс ApplicationLogic, клавиатурные коды -----------------
	public int ButtonACode
	{
		get
		{
			return buttonACode;
		}
	}
	public int ButtonBCode
	{
		get
		{
			return buttonBCode;
		}
	}
	public int ButtonCCode
	{
		get
		{
			return buttonCCode;
		}
	}
	public int ButtonDCode
	{
		get
		{
			return buttonDCode;
		}
	}
	public int ButtonCDCode
	{
		get
		{
			return buttonCDCode;
		}
	}
#endregion

#region Утилиты низкого уровня -------------------------------------------------
	/// <summary>
	/// Opens or creates the XML settings beside the executable, caches the values, then sets up the
	/// scanner before the buttons, since InitButtons reads from the device InitScaner creates, and
	/// finally builds the error timer.
	/// </summary>
	protected void InitSettings ()
	{
		FileSettings.Init( ExecAssemblyPath.GetFullPath ( ExecAssemblyPath.GetFullName ( Assembly.GetExecutingAssembly () ) ) + 
			"InfoKioskMK1100.xml" );
		
		// Проверка существования настроек
		if ( !FileSettings.IsSettingsExist() )
		{
			FileSettings.SetParameter ( FileSettEnum.PDTID.ToString(), "0", false, CultureStrings.PDTID );
			FileSettings.SetParameter ( FileSettEnum.ServerAddress.ToString(), "127.0.0.1", false, CultureStrings.SrvAddress );
			FileSettings.SetParameter ( FileSettEnum.ServerPort.ToString(), "1025", false, CultureStrings.SrvPort );
		}
		
		settings [ FileSettEnum.PDTID ] = FileSettings.GetString( FileSettEnum.PDTID.ToString(), "0" );
		settings [ FileSettEnum.ServerAddress ]= FileSettings.GetString( FileSettEnum.ServerAddress.ToString(), "127.0.0.1" );
		// Stored as an int so that InitDevice can unbox it with an int cast.
		settings [ FileSettEnum.ServerPort ] = FileSettings.GetInt( FileSettEnum.ServerPort.ToString() );
		
		// Инициализация сканера
		InitScaner ();
		// Инициализация кнопок
		InitButtons ();
		
		// Иинициализация для ScrSaver
		scrSaverPath = ExecAssemblyPath.GetFullPath ( ExecAssemblyPath.GetFullName ( Assembly.GetExecutingAssembly () ) ) 
			+ scrSaverDirName;
		
		// Создание потока для показа таймера ошибки
		errTimer = new ErrTimer ( errShowTimeSec );
		// The end event moves the machine on after the countdown; the info event is relayed as
		// ErrInfoEvent.
		errTimer.EndEvent += new SafeThread.EndEventHandler ( this.OnErrTimerEndEvent );
		errTimer.InfoEvent += new ErrTimer.InfoEventHandler ( this.OnErrTimerInfoEvent );
	}
	
	/// <summary>
	/// Builds a socket client for the configured address and port; each session gets a new one.
	/// </summary>
	protected QuaneRen.MP2003.MobileDataServer.Devices.IO.Device.DeviceClient InitDevice ()
	{
		QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice.SocketClient.Params edp =
			new QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice.SocketClient.Params ( 
			( string ) settings [ FileSettEnum.ServerAddress ],
			( int ) settings [ FileSettEnum.ServerPort ] );
	
		return QuaneRen.MP2003.MobileDataServer.Devices.IO.Device.DeviceClientFactory.Instance ( edp );
	}
	/// <summary>
	/// Each receipt request builds its own client and session thread; the outcome arrives in
	/// OnReceiptEndEvent.
	/// </summary>
	protected void NewReceipt()
	{
		QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient rclient =
			new QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient ( 
				QuaneRen.MP2003.MobileDataServer.Proxy.PacketOperEnum.eService, 
				new QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Parameters (
					QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt,
					"",
					encoding
				)
			);
		
		SessionClient session = new SessionClient ( this.InitDevice (), rclient, 
			( string ) settings [ FileSettEnum.PDTID ], this.StationID, this.DefaultContextID );
		// The handler is removed in OnReceiptEndEvent because each session is used once.
		session.EndEvent += new SafeThread.EndEventHandler ( this.OnReceiptEndEvent );
		session.Start();
	}
	protected void AddReceiptItem ( string code )
	{
		QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient rclient =
			new QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient (
				QuaneRen.MP2003.MobileDataServer.Proxy.PacketOperEnum.eService,
				new QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Parameters (
					QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eAddItem,
					code, 
					encoding
					 )
				);
		
		SessionClient session = new SessionClient ( this.InitDevice (), rclient,
			( string ) settings [ FileSettEnum.PDTID ], this.StationID, this.DefaultContextID );
		session.EndEvent += new SafeThread.EndEventHandler ( this.OnReceiptEndEvent );
		session.Start();
	}
	protected void RemoveReceiptItem ( string code )
	{
		QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient rclient =
			new QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient (
				QuaneRen.MP2003.MobileDataServer.Proxy.PacketOperEnum.eService,
				new QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Parameters (
					QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eRemoveItem,
					code,
					encoding
				 )
		);
		
		SessionClient session = new SessionClient ( this.InitDevice(), rclient,
			( string ) settings [ FileSettEnum.PDTID ], this.StationID, this.DefaultContextID );
		session.EndEvent += new SafeThread.EndEventHandler ( this.OnReceiptEndEvent );
		session.Start();
	}
	
	protected void OnReceiptEndEvent ( object sender, SafeThread.EndEventArgs args )
	{
		SessionClient session = ( SessionClient ) sender;
		session.EndEvent -= new SafeThread.EndEventHandler ( this.OnReceiptEndEvent );
		// Transport errors and server faults both go to eErr with NextState eReceiptShow, so after
		// the countdown the receipt view returns with a null receipt.
		if ( args.IsErr )
		{
			ErrParam param = new ErrParam ( State.eReceiptShow, args.Exception.Message );
			this.SetState ( State.eErr, param );
		}
		else 
		{
			QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient oclient = session.BusinessLogicClient;
			QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Result result 
				= ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Result ) oclient.GetResult();
		    
		    // eFault carries the message string in result.Value; eOK carries the receipt lines as
		    // an ArrayList; any other type throws.
		    switch ( result.ResulType )
		    {
			    case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.ResultTypeEnum.eFault:			
				    ErrParam errParam = new ErrParam ( State.eReceiptShow, ( string ) result.Value );
				    this.SetState ( State.eErr, errParam );
				break;
			    case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.ResultTypeEnum.eOK:
				    QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Parameters serviceParam 
					    = ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceipt.Parameters ) oclient.GetParams();
					    
				    // Chooses by the operation recorded when eReceiptSync was entered, not by
				    // anything in the reply.
				    switch ( receiptSyncParam.Oper )
				    {
					    case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eAddItem:
					    case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eRemoveItem:
						    ArrayList receipt = ( ArrayList ) result.Value;
						    this.SetState ( State.eReceiptShow, new ReceiptShowParam ( receipt ) );
					    break;
					    case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt:
                        {
                                // *** Обработка add item из splash screen 
						    if ( receiptSyncParam.Code.Length > 0 ) // Добавление вывод кода из зоны видимости сканера
						    {
							    // A scan during the slideshow arrives as eNewReceipt with code
							    // "X"; once the new receipt exists Oper becomes eAddItem and "X"
							    // is sent in a second request whose completion shows the receipt.
							    // The state stays eReceiptSync throughout because no SetState is
							    // called here.
							    receiptSyncParam.Oper = 
								    QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eAddItem;
							    this.AddReceiptItem( receiptSyncParam.Code );
						    }
						    else // ПРосто получение чека, например при окончании scrsaver
						    {
							    // No code to add, as after the slideshow ends, so the fetched
							    // receipt is shown directly.
							    ArrayList receipt2 = ( ArrayList ) result.Value;
							    this.SetState ( State.eReceiptShow, new ReceiptShowParam ( receipt2 ) );
						    }
                        }
					    break;
					    default:
						throw new ApplicationException( CultureStrings.InvalidBussinessLogicOperation );
				    }
				break;
			    default:
				    throw new ApplicationException ( CultureStrings.InvalidBussinessLogicState );
		    }
		}
	}
	protected void OnErrTimerInfoEvent ( object sender, int seconds )
	{
		this.OnErrInfo ( seconds );
	}

	/// <summary>
	/// Runs when the countdown ends and moves to the stored state: eReceiptShow with a null
	/// receipt, or a sync that starts a fresh receipt.
	/// </summary>
	protected void OnErrTimerEndEvent ( object sender, SafeThread.EndEventArgs args )
	{
		switch ( nextState )
		{
			case State.eReceiptShow:
				this.SetState( nextState, new ReceiptShowParam ( null ) );
				break;
			case State.eReceiptSync:
				this.SetState ( nextState, new ReceiptSyncParam ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt, "" ) );
				break;
			default:
				throw new ApplicationException ( CultureStrings.InvalidAppState );
		}
	}

	/// <summary>
	/// Queries the server with the local screensaver folder path; the reply is handled in
	/// OnScrSaverDirSyncEndEvent.
	/// </summary>
	protected void ScrSaverDirSync ()
	{
		QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient rclient =
			new QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient (
			QuaneRen.MP2003.MobileDataServer.Proxy.PacketOperEnum.eQuery,
			new QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.Parameters (
				scrSaverPath,
				encoding
			)
			);

		SessionClient session = new SessionClient ( this.InitDevice(), rclient,
			( string ) settings [ FileSettEnum.PDTID ], this.StationID, this.DefaultContextID );
		session.EndEvent += new SafeThread.EndEventHandler ( this.OnScrSaverDirSyncEndEvent );
		session.Start();
	}
	/// <summary>
	/// The idle timer exists only when options arrived and Show is set; it checks for idleness
	/// every 10 s.
	/// </summary>
	protected void CreateScrSaverTimer ()
	{
		if ( scrSaverParam != null)
			if ( scrSaverParam.Show )
			{
				scrSaverTimer = new ScrSaverTimer ( scrSaverParam.Time.Minutes, 10000 /*10 sec*/ );
				scrSaverTimer.ShowTimeEvent += new EventHandler ( this.OnScrSaverTimerShowTimeEvent );
				scrSaverTimer.Start ();
			}
	}
	/// <summary>
	/// The picture list and tick thread are made on the first slideshow only, so later changes to
	/// the folder are not read again.
	/// </summary>
	protected void StartSlideShowTimer ()
	{
		// Создать, если еще не создавался
		if ( bitmapCreator == null )
		{
			bitmapCreator = new BitmapCreator ( scrSaverPath );
			bitmapCreator.Load();
			// The whole interval is taken in seconds, so an interval of 1 min 15 s gives 75.
			slideShowTimer = new SlideShowTimer ( ( int ) scrSaverParam.Interval.TotalSeconds );
			slideShowTimer.ShowTimeEvent += new EventHandler ( this.OnSlideShowTimerEvent );
		}
		// И запустить, если есть рисунки для показа
		if ( bitmapCreator.Length > 0 )
		{
			// Each slideshow restarts from the first file.
			bitmapCreator.ResetIndex ();
			slideShowTimer.Start ();
		}
	}
	protected void StopSlideShowTimer ()
	{
		slideShowTimer.AsyncStop ();
	}
    /// <summary>
    /// Runs on each tick; listeners get the next bitmap, or null for an unreadable file, and it is
    /// disposed on the following tick.
    /// </summary>
    protected void OnSlideShowTimerEvent ( object sender, EventArgs args )
    {
        this.OnSlideShowNextBitmap ( bitmapCreator.GetNext () );
    }
    protected void OnScrSaverTimerShowTimeEvent ( object sender, EventArgs args )
    {
        // SetState returns false outside eReceiptShow; resetting makes the timer wait a full idle
        // period again instead of retrying on every 10 s check. On success OnSwitch has already
        // reset it.
        if ( !this.SetState ( State.eSlideShow, null ) )
            scrSaverTimer.ResetTimer ();							
    }

    /// <summary>
    /// On failure the error countdown leads to a fresh-receipt sync while scrSaverParam stays null,
    /// so no screensaver runs.
    /// </summary>
    protected void OnScrSaverDirSyncEndEvent ( object sender, SafeThread.EndEventArgs args )
	{
		SessionClient session = ( SessionClient ) sender;
		session.EndEvent -= new SafeThread.EndEventHandler ( this.OnScrSaverDirSyncEndEvent );
		if ( args.IsErr )
		{
			ErrParam param = new ErrParam ( State.eReceiptSync, args.Exception.Message );
			this.SetState ( State.eErr, param );
		}
		else 
		{
			QuaneRen.MP2003.MobileDataServer.Proxy.BusinessLogicClient oclient = session.BusinessLogicClient;
			QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.Result result 
				= ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.Result ) oclient.GetResult();
			switch ( result.ResulType )
			{
				case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.ResultTypeEnum.eFault:
					ErrParam errParam = new ErrParam ( State.eReceiptSync, ( string ) result.Value );
					this.SetState ( State.eErr, errParam );
					break;
				case QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.ResultTypeEnum.eOK:
					// Must be set before SetState, because leaving eInitSett builds the idle timer
					// from it.
					scrSaverParam = ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.OperClientReceiptScrSaver.ScrSaverParams ) result.Value;
					this.SetState ( State.eReceiptSync, 
						new ReceiptSyncParam ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt, "" ) );
					break;
				default:
					throw new ApplicationException ( CultureStrings.InvalidBussinessLogicState );
			}
		}
	}
#endregion

#region Сканер штрих-кодов -----------------------------------------------------
	private bool ScanerStarted
	{
		get
			{
				return mobileDevice.ScannerStarted;
			}
	}
	private bool ScanerTurnedOn
	{
		get
			{
                return mobileDevice.ScannerTurnedOn;
			}
	}
	/// <summary>
	/// Reads indexes 0 to 3 and 14, so the device's button array needs at least 15 entries.
	/// </summary>
	private void InitButtons ()
	{
		int [] btnCodes = mobileDevice.Buttons;
		buttonACode = btnCodes [ 0 ];
		buttonBCode = btnCodes [ 1 ];
		buttonCCode = btnCodes [ 2 ];
		buttonDCode = btnCodes [ 3 ];
		buttonCDCode = btnCodes [ 14 ];
	}
	/// <summary>
	/// Throws if no device is available; scan notifications are subscribed before InitScanner is
	/// called.
	/// </summary>
	private void InitScaner ()
	{
        mobileDevice = MobileDeviceFactory.Instance;

        if ( mobileDevice == null )
        	throw new ApplicationException ( CultureStrings.DeviсeLibraryNotLoaded );
        else
        {
    		mobileDevice.ScanNotifyEvent += new MobileDevice.ScanNotifyEventHandler ( this.OnScanNotify );
    		mobileDevice.InitScanner ();
        }
	}
	
	private void StartScaner ()
	{
		mobileDevice.StartScanner ();
	}
	private void StopScaner ()
	{
		mobileDevice.StopScanner ();
	}
	/// <summary>
	/// Unsubscribing first stops further scan callbacks into this instance.
	/// </summary>
	private void DisposeScaner ()
	{
		if ( mobileDevice != null )
		{
			mobileDevice.ScanNotifyEvent -= new MobileDevice.ScanNotifyEventHandler ( this.OnScanNotify );
			mobileDevice.DisposeScanner ();
		}
	}
	/// <summary>
	/// Only successful scans act. In eReceiptShow the code is added to the current receipt; in
	/// eSlideShow a new receipt is started that carries the code. A scan in any other state, such
	/// as during a sync, throws.
	/// </summary>
	private void OnScanNotify ( object sender, MobileDevice.ScanNotifyEventArgs args )
	{
		if ( args.ScanResult ) 
		{
			switch ( currState )
			{
				case State.eReceiptShow:
					this.SetState ( State.eReceiptSync, 
						new ReceiptSyncParam ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eAddItem, args.Text ) );
					break;
				case State.eSlideShow:
					this.SetState ( State.eReceiptSync, 
						new ReceiptSyncParam ( QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.ReceiptDataTypeEnum.eNewReceipt, args.Text ) );
					break;
				default :
					throw new ApplicationException ( CultureStrings.InvalidAppState );
			}
		}
	}
	private void TurnOnScaner ()
	{
		mobileDevice.TurnOnScanner ();
	}
	private void TurnOffScaner ()
	{
		mobileDevice.TurnOffScanner ();
	}
	private void PlayBeepError ()
	{
		mobileDevice.PlayBeepError ();
	}
#endregion
}
	
}
