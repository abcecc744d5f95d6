/*
 * Translates between numeric key codes and key-name strings for a TV window, using one lookup
 * table whose index is the code and whose element is the name. The table is a 767-slot string
 * array filled once in the constructor, and the constructor runs through the lazily created shared
 * instance returned by Instance(). GetKeyName reads a slot directly, and GetKeyCode scans the
 * slots in order for a matching name. The static Key* properties return fixed codes that do not
 * depend on the table, so they can be used without an instance and then passed to GetKeyName.
 */
using Tizen;
using System;
using Tizen.TV.Security;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Holds the code-to-name table and exposes it through Instance(). The constructor is protected
    /// rather than private, so a derived class can build its own table. Outside such a subclass,
    /// the only way to get an object is Instance(), and every caller of it shares one table.
    /// </summary>
    public class KeyCode
    {
        private const string LogTag = "Tizen.TV.Application.Window";

        /// <summary>
        /// The length of the table, not the highest code in use. Valid indices are 0 to 766, and
        /// the highest slot filled is 520. GetKeyName rejects any code at or above this value. A
        /// new entry above 766 would make SetValue throw IndexOutOfRangeException during
        /// construction unless this number is raised first.
        /// </summary>
        private const int keyMax = 767;
        /// <summary>
        /// Declared as the untyped System.Array, but it always holds a one-dimensional string
        /// array. Slots the constructor never sets stay null, and those nulls are what GetKeyName
        /// returns for unknown codes.
        /// </summary>
        private Array keyList;
        /// <summary>
        /// The shared object. It stays null until the first Instance() call creates it, and it is
        /// never reset afterwards.
        /// </summary>
        private static KeyCode instance = null;
        /// <summary>
        /// The monitor that serialises the first creation of the instance. It is static and
        /// readonly in practice because Instance() is a static method and has no object to lock on.
        /// </summary>
        private static object keyLock = new object();

        /// <summary>
        /// Builds the table by writing each name at the index equal to its code. Calls may go in
        /// any order because each writes only its own slot. Writing an index that already holds a
        /// name replaces the earlier name.
        /// </summary>
        protected KeyCode()
        {
            // Every slot starts as null. Indices 0 to 8 are never assigned. Because slot 0 stays
            // null, GetKeyCode can treat 0 as its "not found" value.
            keyList = Array.CreateInstance(typeof(string), keyMax);

            // Code 9 is stored as "XF86Back", and the static KeyReturn property also returns 9. So
            // GetKeyName(KeyCode.KeyReturn) yields "XF86Back", and GetKeyCode("XF86Back") yields
            // 9.
            keyList.SetValue("XF86Back", 9);
            // The digit keys fill the consecutive codes 10 to 19, with "0" stored at 19 after "9"
            // at 18. These names are plain digit strings, so GetKeyCode("1") returns 10.
            keyList.SetValue("1", 10);
            keyList.SetValue("2", 11);
            keyList.SetValue("3", 12);
            keyList.SetValue("4", 13);
            keyList.SetValue("5", 14);
            keyList.SetValue("6", 15);
            keyList.SetValue("7", 16);
            keyList.SetValue("8", 17);
            keyList.SetValue("9", 18);
            keyList.SetValue("0", 19);
            keyList.SetValue("minus", 20);
            // Code 36 holds "Return", and the KeyOK property returns 36. The table name and the
            // property name need not match. Look keys up by number when pairing a property with a
            // name.
            keyList.SetValue("Return", 36);
            // The four colour keys occupy the consecutive codes 67 to 70. Codes 37 to 66 are left
            // null.
            keyList.SetValue("XF86Red", 67);
            keyList.SetValue("XF86Green", 68);
            keyList.SetValue("XF86Yellow", 69);
            keyList.SetValue("XF86Blue", 70);
            // Slot 71 is written three times with the same string, so it ends up holding a single
            // "XF86Home". The KeyContents, KeyHome and KeyWiseLink properties all return 71, so
            // each of them maps to this one name. GetKeyCode("XF86Home") returns 71 and cannot
            // tell which of the three was meant.
            keyList.SetValue("XF86Home", 71);
            keyList.SetValue("XF86Home", 71);
            keyList.SetValue("XF86Home", 71);
            keyList.SetValue("XF86Display", 72);
            keyList.SetValue("XF86ChannelList", 73);
            keyList.SetValue("XF86AudioMute", 74);
            keyList.SetValue("XF86AudioLowerVolume", 75);
            keyList.SetValue("XF86AudioRaiseVolume", 76);
            // Codes 77 to 93 stay null. The next filled slots are 94 to 96, followed by the arrow
            // keys at 111, 113, 114 and 116.
            keyList.SetValue("XF86LSGT", 94);
            keyList.SetValue("XF86LowerChannel", 95);
            keyList.SetValue("XF86RaiseChannel", 96);
            // The arrow keys are not contiguous: 112 and 115 stay null. For example,
            // GetKeyName(112) returns null without throwing, because 112 is below keyMax.
            keyList.SetValue("Up", 111);
            keyList.SetValue("Left", 113);
            keyList.SetValue("Right", 114);
            keyList.SetValue("Down", 116);
            // From here to code 253 the names are sparse, and individual codes are skipped. For
            // example, 180, 203 to 207, 226, 231, 242, 243, 248 and 251 are never set. GetKeyName
            // returns null for each of these.
            keyList.SetValue("XF86LFDPowerOff", 120);
            keyList.SetValue("XF86PowerOff", 124);
            keyList.SetValue("XF86LFDMagicInfo", 128);
            keyList.SetValue("XF86SysMenu", 133);
            keyList.SetValue("XF86SimpleMenu", 135);
            keyList.SetValue("XF86MBRRepeat", 137);
            keyList.SetValue("XF86ChannelGuide", 138);
            keyList.SetValue("XF86PictureSize", 140);
            keyList.SetValue("XF86PictureMode", 141);
            keyList.SetValue("XF86Hdmi", 143);
            keyList.SetValue("XF86UsbHub", 144);
            keyList.SetValue("XF86EManual", 146);
            keyList.SetValue("XF86LFDScreenLock", 147);
            keyList.SetValue("XF86More", 148);
            keyList.SetValue("XF86FactoryMode", 149);
            keyList.SetValue("XF86Sleep", 150);
            keyList.SetValue("XF86TV", 153);
            keyList.SetValue("XF86DTV", 154);
            keyList.SetValue("XF86STBPower", 155);
            keyList.SetValue("XF86ChannelAddDel", 156);
            keyList.SetValue("XF86PanelDown", 157);
            keyList.SetValue("XF86WWW", 158);
            keyList.SetValue("XF86BTColorMecha", 159);
            keyList.SetValue("XF86StillPicture", 160);
            keyList.SetValue("XF86BTPairing", 161);
            keyList.SetValue("XF86BTHotkey", 162);
            keyList.SetValue("XF86CinemaMode", 163);
            keyList.SetValue("XF86BTContentsBar", 164);
            keyList.SetValue("XF86Game", 165);
            keyList.SetValue("XF86LFDUnset", 166);
            keyList.SetValue("XF86PIPChannelUp", 167);
            keyList.SetValue("XF86PIPChannelDown", 168);
            keyList.SetValue("XF86Antena", 169);
            keyList.SetValue("XF86ChannelAutoTune", 170);
            keyList.SetValue("XF86PanelEnter", 171);
            keyList.SetValue("XF86MBRLink", 172);
            keyList.SetValue("XF86PanelUp", 173);
            keyList.SetValue("XF86AudioStop", 174);
            keyList.SetValue("XF86AudioRecord", 175);
            keyList.SetValue("XF86AudioRewind", 176);
            keyList.SetValue("XF86Game3D", 177);
            keyList.SetValue("XF86WheelLeftKey", 178);
            keyList.SetValue("XF86WheelRightKey", 179);
            keyList.SetValue("XF86PanelExit", 181);
            keyList.SetValue("XF86Exit", 182);
            keyList.SetValue("XF86MBRTV", 183);
            keyList.SetValue("XF86MBRSTBGuide", 184); 
            keyList.SetValue("XF86MBRBDPopup", 185);
            keyList.SetValue("XF86MBRBDDVDPower", 186);
            keyList.SetValue("XF86MBRSetupFailure", 187);
            keyList.SetValue("XF86MBRSetup", 188); 
            keyList.SetValue("XF86MBRWatchTV", 189);

            // Codes 190 to 202 form an unbroken run. The next entry after it jumps to 208.
            keyList.SetValue("XF86PreviousChannel", 190);
            keyList.SetValue("XF86FavoriteChannel", 191);
            keyList.SetValue("XF86Recommend", 192); 
            keyList.SetValue("XF86NumberPad", 193);
            keyList.SetValue("XF86AspectRatio169", 194);
            keyList.SetValue("XF86MTS", 195);
            keyList.SetValue("XF86Info", 196);
            keyList.SetValue("XF86SoundMode", 197);
            keyList.SetValue("XF863XSpeed", 198);
            keyList.SetValue("XF863D", 199);
            keyList.SetValue("XF86TTXMIX", 200);
            keyList.SetValue("XF86SRSSXT", 201);
            keyList.SetValue("XF86WIFIPairing", 202);
            keyList.SetValue("XF86AudioPlay", 208);
            keyList.SetValue("XF86AudioPause", 209);
            keyList.SetValue("XF86DualView", 210);
            keyList.SetValue("XF86BTApps", 211);
            keyList.SetValue("XF86FamilyMode", 212);
            keyList.SetValue("XF86EnergySaving", 213);
            keyList.SetValue("XF86MBRClear", 214);
            keyList.SetValue("XF86Subtitle", 215);
            keyList.SetValue("XF86AudioNext", 216);
            keyList.SetValue("XF86TVSNS", 217);
            keyList.SetValue("XF86DVR", 218);
            keyList.SetValue("XF86Apps", 219);
            keyList.SetValue("XF86Camera", 220);
            keyList.SetValue("XF86Caption", 221);
            keyList.SetValue("XF86ZoomIn", 222);
            keyList.SetValue("XF86PanelPlus", 223);
            keyList.SetValue("XF86BTVoice", 224);
            keyList.SetValue("XF86Search", 225);
            keyList.SetValue("XF86PanelMinus", 227);
            keyList.SetValue("XF86SoccerMode", 228);
            keyList.SetValue("XF86Amazon", 229);
            keyList.SetValue("XF86AudioDescription", 230);
            keyList.SetValue("XF86PreviousChapter", 232);
            keyList.SetValue("XF86NextChapter", 233);
            keyList.SetValue("XF86Netflix", 234);
            keyList.SetValue("XF86PIP", 235);
            keyList.SetValue("XF86MBRWatchMovie", 236);
            keyList.SetValue("XF86MBRMenu", 237);
            keyList.SetValue("XF86MBRConfirm", 238);
            keyList.SetValue("XF86FamilyHub", 239);
            keyList.SetValue("XF86HDMICEC", 240);
            keyList.SetValue("XF86BTDevice", 241);
            keyList.SetValue("XF86SoftWakeup", 244);
            keyList.SetValue("XF86LFDSet", 245);
            keyList.SetValue("XF86Wakeup", 246);
            keyList.SetValue("XF86LFDBlank", 247);
            keyList.SetValue("XF86LeftPage", 249);
            keyList.SetValue("XF86RightPage", 250);
            keyList.SetValue("XF86PlayBack", 252);
            keyList.SetValue("XF86ExtraApp", 253);
            // Codes 254 to 359 are never set, so this entry at 360 begins a second, separate
            // block. Codes 362 to 364 are also left null between the power entries and the SVideo
            // entries.
            keyList.SetValue("XF86DiscretPowerOff", 360);
            keyList.SetValue("XF86DiscretPowerOn", 361);
            keyList.SetValue("XF86DiscretSVideo1", 365);
            keyList.SetValue("XF86DiscretSVideo2", 366);
            keyList.SetValue("XF86DiscretSVideo3", 367);
            keyList.SetValue("XF86DiscretComponent1", 368);
            keyList.SetValue("XF86DiscretComponent2", 369);
            keyList.SetValue("XF86DiscretComponent3", 370);
            keyList.SetValue("XF86DiscretHDMI1", 371);
            keyList.SetValue("XF86DiscretHDMI2", 372);
            keyList.SetValue("XF86DiscretHDMI3", 373);          
            keyList.SetValue("XF86DiscretPC", 374);              
            keyList.SetValue("XF86DiscretDVI1", 375);            
            keyList.SetValue("XF86DiscretDVI2", 376);            
            keyList.SetValue("XF86DiscretZoom1", 377);           
            keyList.SetValue("XF86DiscretZoom2", 378);           
            keyList.SetValue("XF86DiscretPanorama", 379);        
            keyList.SetValue("XF86Discret_4_3", 380);            
            keyList.SetValue("XF86Discret_16_9", 381);           
            keyList.SetValue("XF86LFDPowerOn", 382);             
            keyList.SetValue("XF86DiscretLFD_DP", 383);          
            keyList.SetValue("XF86DiscretSourceTV", 384);        

            // The run from 385 to 391 continues the block above without a gap. It ends at 391, and
            // 392 to 395 are left empty.
            keyList.SetValue("XF86Color", 385);
            keyList.SetValue("XF86DiscretLFD_HDBT_RX", 386);     
            keyList.SetValue("XF86DiscretLFD_OPS", 387);         
            keyList.SetValue("XF86DiscretHDMI4", 388);           
            keyList.SetValue("XF86DiscretAV1", 389);             
            keyList.SetValue("XF86DiscretAV2", 390);             
            keyList.SetValue("XF86DiscretAV3", 391);             
            // The static properties KeyAVOpen, KeyAVDiscMenu, KeyAVTitleMenu, KeyTest and
            // KeyVersion return 392 to 395 and 397, but those slots stay null. GetKeyName returns
            // null for them, and GetKeyCode has no name that maps back to them.
            keyList.SetValue("XF86ColdStart", 396);              
            keyList.SetValue("XF86Undefined", 398);
            keyList.SetValue("XF86ScreenFreeze", 399);           
            keyList.SetValue("XF86ScreenMute", 400); 
            // Codes 401 to 404 stay null. Entries restart at 405 and then run without a gap up to
            // 520.
            keyList.SetValue("XF86ListEnd", 405);
            keyList.SetValue("XF86ListHome", 406);
            keyList.SetValue("XF86VoiceControl", 407);
            keyList.SetValue("XF86UpPage", 408);                 
            keyList.SetValue("XF86DownPage", 409); 

            // From 410 to 520, each code has exactly one entry, written in increasing order.
            // Because GetKeyCode scans from index 0, names in this range cost the longest search
            // among the filled slots.
            keyList.SetValue("XF86MBROption", 410);
            keyList.SetValue("XF86RoomControl", 411);
            keyList.SetValue("XF86TemperatureUp", 412);
            keyList.SetValue("XF86TemperatureDown", 413);
            keyList.SetValue("XF86LightOn", 414);
            keyList.SetValue("XF86LightOff", 415);
            keyList.SetValue("XF86DoNotDisturb", 416);
            keyList.SetValue("XF86MakeUpRoom", 417);
            keyList.SetValue("XF86Alarm", 418);
            keyList.SetValue("XF86FuncUSB", 419);
            keyList.SetValue("XF86FuncDIN", 420);
            keyList.SetValue("XF86SoundEffect1", 421);
            keyList.SetValue("XF86SoundEffect2", 422);
            keyList.SetValue("XF86SoundEffect3", 423);
            keyList.SetValue("XF86SoundEffect4", 424);
            keyList.SetValue("XF86SoundEffect5", 425);
            keyList.SetValue("XF86SoundEffect6", 426);
            keyList.SetValue("XF86SoundEffect7", 427);
            keyList.SetValue("XF86SoundEffect8", 428);
            keyList.SetValue("XF86WooferPlus", 429);
            keyList.SetValue("XF86WooferMinus", 430);
            keyList.SetValue("XF86AnyNet", 431);
            keyList.SetValue("XF86AutoPowerLink", 432);
            keyList.SetValue("XF86SoftAP", 433);
            keyList.SetValue("XF86AddSpeaker", 434);
            keyList.SetValue("XF86SCReconnect", 435);
            keyList.SetValue("XF86NetworkStandBy", 436);
            keyList.SetValue("XF86SurroundOff", 437);
            keyList.SetValue("XF86SurroundOn", 438);
            keyList.SetValue("XF86BluetoothOnOff", 439);
            keyList.SetValue("XF86AutoPowerOnOff", 440);
            keyList.SetValue("XF86SoundControl", 441);
            keyList.SetValue("XF86NightMode", 442);
            keyList.SetValue("XF86UserEQ", 443);
            keyList.SetValue("XF86EQLevelDown", 444);
            keyList.SetValue("XF86EQLevelUp", 445);
            keyList.SetValue("XF86DRCOn", 446);
            keyList.SetValue("XF86DRCOff", 447);
            keyList.SetValue("XF86SpeakerLevel", 448);
            keyList.SetValue("XF86WooferSet", 449);
            keyList.SetValue("XF86MiracastOn", 450);
            keyList.SetValue("XF86MiracastOff", 451);
            keyList.SetValue("XF86FuncRadio", 452);
            keyList.SetValue("XF86SoundShareReset", 453);
            keyList.SetValue("XF86TouchMode", 454);
            keyList.SetValue("XF86Group", 455);
            keyList.SetValue("XF86UnGroup", 456);
            keyList.SetValue("XF86DeepSleep", 457);
            keyList.SetValue("XF86RMLog", 458);
            keyList.SetValue("XF86AuxDetect", 459);
            keyList.SetValue("XF86EQ", 460);
            keyList.SetValue("XF86GigaEQ", 461);
            keyList.SetValue("XF86DJBeat", 462);
            keyList.SetValue("XF86Panning", 463);
            keyList.SetValue("XF86MICConnect", 464);
            keyList.SetValue("XF86MICDisconnect", 465);
            keyList.SetValue("XF86MICVolumeUp", 466);
            keyList.SetValue("XF86MICVolumeDown", 467);
            keyList.SetValue("XF86GyroA", 468);
            keyList.SetValue("XF86GyroB", 469);
            keyList.SetValue("XF86FanetOK", 470);
            keyList.SetValue("XF86QuickStartPower", 471);
            keyList.SetValue("XF86ShopMode", 472);
            keyList.SetValue("XF86WIFIOnOff", 473);
            keyList.SetValue("XF86OpticalDet", 474);
            keyList.SetValue("XF86TVRemote", 475);
            keyList.SetValue("XF86FuncAux", 476);
            keyList.SetValue("XF86RaiseChannelCard1", 477);
            keyList.SetValue("XF86LowerChannelCard1", 478);
            keyList.SetValue("XF86RaiseChannelCard2", 479);
            keyList.SetValue("XF86LowerChannelCard2", 480);
            keyList.SetValue("XF86VolumeUpBathroom", 481);
            keyList.SetValue("XF86VolumeDownBathroom", 482);
            keyList.SetValue("XF86SelectDevice", 483);
            keyList.SetValue("XF86SmartSoundOn", 484);
            keyList.SetValue("XF86SmartSoundOff", 485);
            keyList.SetValue("XF86Bluray4xFF", 486);
            keyList.SetValue("XF86Bluray4xRewind", 487);
            keyList.SetValue("XF86Bluray4xStop", 488);
            keyList.SetValue("XF86DiscPlay", 489);
            keyList.SetValue("XF86OCFConfirm", 490);
            keyList.SetValue("XF86MultiCodeSet", 491);
            keyList.SetValue("XF86MultiCodeReset", 492);
            keyList.SetValue("XF86HotelModeMenu", 493);
            keyList.SetValue("XF86HotelMovies", 494);
            keyList.SetValue("XF86HotelLanguage", 495);
            keyList.SetValue("XF86HotelTVGuide", 496);
            keyList.SetValue("XF86HotelAppsGuest", 497);
            keyList.SetValue("XF86QuickMenu", 498);
            keyList.SetValue("XF86AVTrayOpen", 499);
            keyList.SetValue("XF86AVTrayClose", 500);
            keyList.SetValue("XF86AVSubTitleOff", 501);
            keyList.SetValue("XF86AVSubTitleOn", 502);
            keyList.SetValue("XF86AVSubTitlePopupOff", 503);
            keyList.SetValue("XF86AVSubTitlePopupOn", 504);
            keyList.SetValue("XF86HomeUIOn", 505);
            keyList.SetValue("XF86HomeUIOff", 506);
            keyList.SetValue("XF86LaunchApp1", 507);
            keyList.SetValue("XF86LaunchApp2", 508);
            keyList.SetValue("XF86LaunchApp3", 509);
            keyList.SetValue("XF86LaunchApp4", 510);
            keyList.SetValue("XF86LaunchApp5", 511);
            keyList.SetValue("XF86LaunchApp6", 512);
            keyList.SetValue("XF86LaunchApp7", 513);
            keyList.SetValue("XF86LaunchApp8", 514);
            keyList.SetValue("XF86LongTapMenu", 515);
            keyList.SetValue("XF86FuncWifi", 516);
            keyList.SetValue("XF86ControllerPairing", 517);
            keyList.SetValue("XF86VolumeDirect", 518);
            keyList.SetValue("XF86NoiseReduction", 519);
            // The highest code written, 520. Slots 521 to 766 remain null but are still inside the
            // range GetKeyName accepts.
            keyList.SetValue("XF86Help", 520);
        }

        /// <summary>
        /// The finaliser has an empty body, so it releases nothing. The shared instance lives in a
        /// static field and stays reachable for the life of the process.
        /// </summary>
        ~KeyCode()
        {
        }

        /// <summary>
        /// Returns the one shared object, creating it on first use with double-checked locking.
        /// Every call after the first returns the same reference, and all callers see the same
        /// table.
        /// </summary>
        public static KeyCode Instance()
        {
            // This first check lets calls after creation return without taking the lock.
            if (instance == null)
            {
                lock (keyLock)
                {
                    // The second check runs inside the lock. Two threads can both pass the outer
                    // check before either one creates the object. The second thread to enter the
                    // lock finds the instance already set and does not build another table.
                    if (instance == null)
                    {
                        instance = new KeyCode();
                    }
                }
            }
            return instance;
        }
      
        /// <summary>
        /// Looks up a code by direct indexing, so the cost does not grow with the table size. It
        /// returns the stored name, or null when the slot was never filled. For example, 111 gives
        /// "Up", 0 gives null, and 766 gives null. Any code of 767 or more throws. Since the
        /// parameter is a uint, negative codes cannot occur.
        /// </summary>
        public string GetKeyName(uint keyCode)
        {
            // keyList is assigned only in the constructor. When it is null, this method returns
            // null, whereas GetKeyCode throws InvalidOperationException in the same state.
            if(keyList == null)
                return null;

            // This check is written as "not less than" to match the array bound exactly. 766
            // passes, and 767 is rejected with a message that includes both the given code and
            // keyMax.
            if (!(keyCode < keyMax))
            {
                throw new ArgumentOutOfRangeException("(keyCode:" + keyCode + ") is out of range (maximum keyCode:" + keyMax + ")");
            }

            // The cast to int cannot overflow, because the check above limits keyCode to at most
            // 766.
            object keyName = keyList.GetValue((int)keyCode);
            // Slots that were never set come back as null. Every filled slot holds a string, so
            // ToString returns that string unchanged.
            return keyName == null ? null : keyName.ToString();
        }

        /// <summary>
        /// Returns the code for a name by scanning the table from index 0 and stopping at the first
        /// exact match. The comparison is ordinal and case-sensitive, so "up" is not found although
        /// "Up" is. For example, "Up" is found after 112 comparisons and returns 111. A name that
        /// is not in the table throws ArgumentOutOfRangeException.
        /// </summary>
        public uint GetKeyCode(string KeyName)
        {
            // Stays 0 unless a match is found. This works as a sentinel because slot 0 is never
            // filled, so no real match can produce 0.
            uint resKeyCode = 0;

            // This guard is here so that the foreach loop never runs over a missing table.
            if (keyList == null)
            {
                throw new InvalidOperationException("Empty keyCode!!");
            }

            // The running index of the element being compared. It is incremented only after a
            // miss, so on a match it equals that element's position in the array.
            uint keyCode = 0;
            // Enumerating a one-dimensional Array visits its elements in index order, which keeps
            // keyCode in step with the position. Each element is cast from object to string, and
            // null slots arrive as null.
            foreach (string s in keyList)
            {
                // The call is made on the argument, so a null slot s simply compares unequal and
                // does not throw. This is how the empty gaps are skipped.
                if (KeyName.Equals(s))
                {
                    resKeyCode = keyCode;
                    break;
                }
                keyCode++;
            }

            // Reached either after a break with a nonzero index or after a full pass with no
            // match. Only the second case leaves 0. A match at index 0 is impossible because that
            // slot stays null.
            if (resKeyCode == 0)
            {
                throw new ArgumentOutOfRangeException("Cannot find KeyName(" + KeyName + ") from the keyCode list");
            }

            // This value is always between 9 and 520, because those are the lowest and highest
            // indices the constructor fills.
            return resKeyCode;
        } 

        /// <summary>
        /// Exposes the table length as a uint. The constant 767 converts implicitly because it is a
        /// non-negative compile-time constant. Valid codes for GetKeyName are those strictly below
        /// this value.
        /// </summary>
        public static uint KeyMax { get { return keyMax; } }
        /// <summary>
        /// Each property below returns a hard-coded code that matches an index written by the
        /// constructor. It needs neither the instance nor the table, so
        /// KeyCode.Instance().GetKeyName(KeyCode.KeyUp) yields "Up". Changing a number here does
        /// not move the table entry, and changing the table does not update these properties; the
        /// two must be edited together.
        /// </summary>
        public static uint KeyReturn { get { return 9; } }
        public static uint Key1 { get { return 10; } }
        public static uint Key2 { get { return 11; } }
        public static uint Key3 { get { return 12; } }
        public static uint Key4 { get { return 13; } }
        public static uint Key5 { get { return 14; } }
        public static uint Key6 { get { return 15; } }
        public static uint Key7 { get { return 16; } }
        public static uint Key8 { get { return 17; } }
        public static uint Key9 { get { return 18; } }
        public static uint Key0 { get { return 19; } }
        public static uint KeyMinus { get { return 20; } }
        /// <summary>
        /// 36 is the slot that holds "Return" in the table.
        /// </summary>
        public static uint KeyOK { get { return 36; } }
        public static uint KeyRed { get { return 67; } }
        public static uint KeyGreen { get { return 68; } }
        public static uint KeyYellow { get { return 69; } }
        public static uint KeyBlue { get { return 70; } }
        /// <summary>
        /// These three properties share code 71. Comparing a received code against any one of them
        /// also matches the other two.
        /// </summary>
        public static uint KeyContents { get { return 71; } }
        public static uint KeyHome { get { return 71; } }
        public static uint KeyWiseLink { get { return 71; } }
        public static uint KeySource { get { return 72; } }
        public static uint KeyChannelList { get { return 73; } }
        public static uint KeyMute { get { return 74; } }
        public static uint KeyVolumeDown { get { return 75; } }
        public static uint KeyVolumeUp { get { return 76; } }
        public static uint KeyChannelDown { get { return 95; } }
        public static uint KeyChannelUp { get { return 96; } }
        /// <summary>
        /// The arrow-key codes match the table entries "Up", "Left", "Right" and "Down" at 111,
        /// 113, 114 and 116.
        /// </summary>
        public static uint KeyUp { get { return 111; } }
        public static uint KeyLeft { get { return 113; } }
        public static uint KeyRight { get { return 114; } }
        public static uint KeyDown { get { return 116; } }
        public static uint KeyLFDPowerOff { get { return 120; } }
        public static uint KeyPower { get { return 124; } }
        public static uint KeyLFDMagicInfo { get { return 128; } }
        public static uint KeyMenu { get { return 133; } }
        /// <summary>
        /// A property name can differ from the table name at the same code. For example, code 135
        /// is KeyTools here but "XF86SimpleMenu" in the table, and 158 is KeyConvergence here but
        /// "XF86WWW" there.
        /// </summary>
        public static uint KeyTools { get { return 135; } }
        public static uint KeyRepeat { get { return 137; } }
        public static uint KeyGuide { get { return 138; } }
        public static uint KeyPictureSize { get { return 140; } }
        public static uint KeyPictureMode { get { return 141; } }
        public static uint KeyHDMI { get { return 143; } }
        public static uint KeyUsbHub { get { return 144; } }
        public static uint KeyEManual { get { return 146; } }
        public static uint KeyLFDScreenLock { get { return 147; } }
        public static uint KeyMore { get { return 148; } }
        public static uint KeyFactoryMode { get { return 149; } }
        public static uint KeySleep { get { return 150; } }
        public static uint KeyTV { get { return 153; } }
        public static uint KeyDTV { get { return 154; } }
        public static uint KeySTBPower { get { return 155; } }
        public static uint KeyChannelAddDelete { get { return 156; } }
        public static uint KeyPanelDown { get { return 157; } }
        public static uint KeyConvergence { get { return 158; } }
        public static uint KeyBTColorMecha { get { return 159; } }
        public static uint KeyStillPicture { get { return 160; } }
        public static uint KeyBTPairing { get { return 161; } }
        public static uint KeyBTHotKey { get { return 162; } }
        public static uint KeyCinemaMode { get { return 163; } }
        public static uint KeyBTContentsBar { get { return 164; } }
        public static uint KeyGame { get { return 165; } }
        public static uint KeyLFDUnset { get { return 166; } }
        public static uint KeyPIPChannelUp { get { return 167; } }
        public static uint KeyPIPChannelDown { get { return 168; } }
        public static uint KeyAntena { get { return 169; } }
        public static uint KeyAutoProgram { get { return 170; } }
        public static uint KeyPanelEnter { get { return 171; } }
        public static uint KeyMBRLink { get { return 172; } }
        public static uint KeyPanelUp { get { return 173; } }
        public static uint KeyStop { get { return 174; } }
        public static uint KeyRecord { get { return 175; } }
        public static uint KeyRewind { get { return 176; } }
        public static uint KeyAngle { get { return 177; } }
        public static uint KeyWheelLeft { get { return 178; } }
        public static uint KeyWheelRight { get { return 179; } }
        public static uint KeyPanelExit { get { return 181; } }
        public static uint KeyExit { get { return 182; } }
        public static uint KeyMBRTV { get { return 183; } }
        public static uint KeyMBRSTBGuide { get { return 184; } }
        public static uint KeyMBRBDPopup { get { return 185; } }
        public static uint KeyMBRBDDVDPower { get { return 186; } }
        public static uint KeyMBRSetupFailure { get { return 187; } }
        public static uint KeyMBRSetup { get { return 188; } }
        public static uint KeyMBRWatchTV { get { return 189; } }
        public static uint KeyPreviousChannel { get { return 190; } }
        public static uint KeyFavoriteChannel { get { return 191; } }
        public static uint KeyRecommend { get { return 192; } }
        public static uint KeyNumberPad { get { return 193; } }
        public static uint KeyAspectRatio169 { get { return 194; } }
        public static uint KeyMTS { get { return 195; } }
        public static uint KeyInfo { get { return 196; } }
        public static uint KeySoundMode { get { return 197; } }
        public static uint Key3XSpeed { get { return 198; } }
        public static uint Key3D { get { return 199; } }
        public static uint KeyTTXMIX { get { return 200; } }
        public static uint KeySRSSXT { get { return 201; } }
        public static uint KeyWIFIPairing { get { return 202; } }
        public static uint KeyAudioPlay { get { return 208; } }
        public static uint KeyAudioPause { get { return 209; } }
        public static uint KeyDualView { get { return 210; } }
        public static uint KeyBTApps { get { return 211; } }
        public static uint KeyFamilyMode { get { return 212; } }
        public static uint KeyEnergySaving { get { return 213; } }
        public static uint KeyMBRClear { get { return 214; } }
        public static uint KeySubtitle { get { return 215; } }
        public static uint KeyAudioNext { get { return 216; } }
        public static uint KeyTVSNS { get { return 217; } }
        public static uint KeyDVR { get { return 218; } }
        public static uint KeyApps { get { return 219; } }
        public static uint KeyCamera { get { return 220; } }
        public static uint KeyCaption { get { return 221; } }
        public static uint KeyZoomIn { get { return 222; } }
        public static uint KeyPanelPlus { get { return 223; } }
        public static uint KeyBTVoice { get { return 224; } }
        public static uint KeySearch { get { return 225; } }
        public static uint KeyPanelMinus { get { return 227; } }
        public static uint KeySoccerMode { get { return 228; } }
        public static uint KeyAmazon { get { return 229; } }
        public static uint KeyAudioDescription { get { return 230; } }
        public static uint KeyPreviousChapter { get { return 232; } }
        public static uint KeyNextChapter { get { return 233; } }
        public static uint KeyNetflix { get { return 234; } }
        public static uint KeyPIP { get { return 235; } }
        public static uint KeyMBRWatchMovie { get { return 236; } }
        public static uint KeyMBRMenu { get { return 237; } }
        public static uint KeyMBRConfirm { get { return 238; } }
        public static uint KeyFamilyHub { get { return 239; } }
        public static uint KeyHDMICEC { get { return 240; } }
        public static uint KeyBTDevice { get { return 241; } }
        public static uint KeySoftWakeUp { get { return 244; } }
        public static uint KeyLFDSet { get { return 245; } }
        public static uint KeyWakeUp { get { return 246; } }
        public static uint KeyLFDBlank { get { return 247; } }
        public static uint KeyLeftPage { get { return 249; } }
        public static uint KeyRightPage { get { return 250; } }
        public static uint KeyPlayBack { get { return 252; } }
        public static uint KeyExtraApp { get { return 253; } }
        /// <summary>
        /// The codes from here to 391 belong to the second block of the table, which starts at 360
        /// after the empty range from 254 to 359.
        /// </summary>
        public static uint KeyDiscretPowerOff { get { return 360; } }
        public static uint KeyDiscretPowerOn { get { return 361; } }
        public static uint KeyDiscretSVideo1 { get { return 365; } }
        public static uint KeyDiscretSVideo2 { get { return 366; } }
        public static uint KeyDiscretSVideo3 { get { return 367; } }
        public static uint KeyDiscretComponent1 { get { return 368; } }
        public static uint KeyDiscretComponent2 { get { return 369; } }
        public static uint KeyDiscretComponent3 { get { return 370; } }
        public static uint KeyDiscretHDMI1 { get { return 371; } }
        public static uint KeyDiscretHDMI2 { get { return 372; } }
        public static uint KeyDiscretHDMI3 { get { return 373; } }
        public static uint KeyDiscretPC { get { return 374; } }
        public static uint KeyDiscretDVI1 { get { return 375; } }
        public static uint KeyDiscretDVI2 { get { return 376; } }
        public static uint KeyDiscretZoom1 { get { return 377; } }
        public static uint KeyDiscretZoom2 { get { return 378; } }
        public static uint KeyDiscretPanorama { get { return 379; } }
        public static uint KeyDiscret4x3 { get { return 380; } }
        public static uint KeyDiscret16x9 { get { return 381; } }
        public static uint KeyLFDPowerOn { get { return 382; } }
        public static uint KeyDiscretLFDDP { get { return 383; } }
        public static uint KeyDiscretSourceTV { get { return 384; } }
        public static uint KeyColor { get { return 385; } }
        public static uint KeyDiscretLFDHDBTRX { get { return 386; } }
        public static uint KeyDiscretLFDOPS { get { return 387; } }
        public static uint KeyDiscretHDMI4 { get { return 388; } }
        public static uint KeyDiscretAV1 { get { return 389; } }
        public static uint KeyDiscretAV2 { get { return 390; } }
        public static uint KeyDiscretAV3 { get { return 391; } }
        /// <summary>
        /// The codes from 392 to 395 have no table entry, so GetKeyName returns null for each of
        /// them.
        /// </summary>
        public static uint KeyAVOpen { get { return 392; } }
        public static uint KeyAVDiscMenu { get { return 393; } }
        public static uint KeyAVTitleMenu { get { return 394; } }
        public static uint KeyTest { get { return 395; } }
        public static uint KeyColdStart { get { return 396; } }
        /// <summary>
        /// Code 397 also has no table entry. Its neighbours 396 and 398 do.
        /// </summary>
        public static uint KeyVersion { get { return 397; } }
        public static uint KeyUndefined { get { return 398; } }
        public static uint KeyScreenFreeze { get { return 399; } }
        public static uint KeyScreenMute { get { return 400; } }
        public static uint KeyListEnd { get { return 405; } }
        public static uint KeyListHome { get { return 406; } }
        public static uint KeyVoiceControl { get { return 407; } }
        public static uint KeyUpPage { get { return 408; } }
        public static uint KeyDownPage { get { return 409; } }
        /// <summary>
        /// The codes from 410 to 520 follow the table one to one, with each property's code and
        /// each table index rising together.
        /// </summary>
        public static uint KeyMBROption { get { return 410; } }
        public static uint KeyRoomControl { get { return 411; } }
        public static uint KeyTemperatureUp { get { return 412; } }
        public static uint KeyTemperatureDown { get { return 413; } }
        public static uint KeyLightOn { get { return 414; } }
        public static uint KeyLightOff { get { return 415; } }
        public static uint KeyDoNotDisturb { get { return 416; } }
        public static uint KeyMakeUpRoom { get { return 417; } }
        public static uint KeyAlarm { get { return 418; } }
        public static uint KeyFunctionUSB { get { return 419; } }
        public static uint KeyFunctionDIN { get { return 420; } }
        public static uint KeySoundEffect1 { get { return 421; } }
        public static uint KeySoundEffect2 { get { return 422; } }
        public static uint KeySoundEffect3 { get { return 423; } }
        public static uint KeySoundEffect4 { get { return 424; } }
        public static uint KeySoundEffect5 { get { return 425; } }
        public static uint KeySoundEffect6 { get { return 426; } }
        public static uint KeySoundEffect7 { get { return 427; } }
        public static uint KeySoundEffect8 { get { return 428; } }
        public static uint KeyWooferPlus { get { return 429; } }
        public static uint KeyWooferMinus { get { return 430; } }
        public static uint KeyAnynet { get { return 431; } }
        public static uint KeyAutoPowerLink { get { return 432; } }
        public static uint KeySoftAP { get { return 433; } }
        public static uint KeyAddSpeaker { get { return 434; } }
        public static uint KeySCReconnect { get { return 435; } }
        public static uint KeyNetworkStandBy { get { return 436; } }
        public static uint KeySurroundOff { get { return 437; } }
        public static uint KeySurroundOn { get { return 438; } }
        public static uint KeyBluetoothOnOff { get { return 439; } }
        public static uint KeyAutoPowerOnOff { get { return 440; } }
        public static uint KeySoundControl { get { return 441; } }
        public static uint KeyNightMode { get { return 442; } }
        public static uint KeyUserEQ { get { return 443; } }
        public static uint KeyEQLevelDown { get { return 444; } }
        public static uint KeyEQLevelUp { get { return 445; } }
        public static uint KeyDRCOn { get { return 446; } }
        public static uint KeyDRCOff { get { return 447; } }
        public static uint KeySpeakerLevel { get { return 448; } }
        public static uint KeyWooferSet { get { return 449; } }
        public static uint KeyMiracastOn { get { return 450; } }
        public static uint KeyMiracastOff { get { return 451; } }
        public static uint KeyFuncRadio { get { return 452; } }
        public static uint KeySoundShareReset { get { return 453; } }
        public static uint KeyTouchMode { get { return 454; } }
        public static uint KeyGroup { get { return 455; } }
        public static uint KeyUnGroup { get { return 456; } }
        public static uint KeyDeepSleep { get { return 457; } }
        public static uint KeyRMLog { get { return 458; } }
        public static uint KeyAuxDetect { get { return 459; } }
        public static uint KeyEQ { get { return 460; } }
        public static uint KeyGigaEQ { get { return 461; } }
        public static uint KeyDJBeat { get { return 462; } }
        public static uint KeyPanning { get { return 463; } }
        public static uint KeyMICConnect { get { return 464; } }
        public static uint KeyMICDisconnect { get { return 465; } }
        public static uint KeyMICVolumeUp { get { return 466; } }
        public static uint KeyMICVolumeDown { get { return 467; } }
        public static uint KeyGyroA { get { return 468; } }
        public static uint KeyGyroB { get { return 469; } }
        public static uint KeyFanetOK { get { return 470; } }
        public static uint KeyQuickStartPower { get { return 471; } }
        public static uint KeyShopMode { get { return 472; } }
        public static uint KeyWIFIOnOff { get { return 473; } }
        public static uint KeyOpticalDet { get { return 474; } }
        public static uint KeyTVRemote { get { return 475; } }
        public static uint KeyFunctionAUX { get { return 476; } }
        public static uint KeyRaiseChannelCard1 { get { return 477; } }
        public static uint KeyLowerChannelCard1 { get { return 478; } }
        public static uint KeyRaiseChannelCard2 { get { return 479; } }
        public static uint KeyLowerChannelCard2 { get { return 480; } }
        public static uint KeyVolumeUpBathroom { get { return 481; } }
        public static uint KeyVolumeDownBathroom { get { return 482; } }
        public static uint KeySelectDevice { get { return 483; } }
        public static uint KeySmartSoundOn { get { return 484; } }
        public static uint KeySmartSoundOff { get { return 485; } }
        public static uint KeyBluray4xFF { get { return 486; } }
        public static uint KeyBluray4xRewind { get { return 487; } }
        public static uint KeyBluray4xStop { get { return 488; } }
        public static uint KeyDiscPlay { get { return 489; } }
        public static uint KeyOCFConfirm { get { return 490; } }
        public static uint KeyMultiCodeSet { get { return 491; } }
        public static uint KeyMultiCodeReset { get { return 492; } }
        public static uint KeyHotelModeMenu { get { return 493; } }
        public static uint KeyHotelMovies { get { return 494; } }
        public static uint KeyHotelLanguage { get { return 495; } }
        public static uint KeyHotelTVGuide { get { return 496; } }
        public static uint KeyHotelAppsGuest { get { return 497; } }
        public static uint KeyQuickMenu { get { return 498; } }
        public static uint KeyAVTrayOpen { get { return 499; } }
        public static uint KeyAVTrayClose { get { return 500; } }
        public static uint KeyAVSubTitleOff { get { return 501; } }
        public static uint KeyAVSubTitleOn { get { return 502; } }
        public static uint KeyAVSubTitlePopupOff { get { return 503; } }
        public static uint KeyAVSubTitlePopupOn { get { return 504; } }
        public static uint KeyHomeUIOn { get { return 505; } }
        public static uint KeyHomeUIOff { get { return 506; } }
        public static uint KeyLaunchApp1 { get { return 507; } }
        public static uint KeyLaunchApp2 { get { return 508; } }
        public static uint KeyLaunchApp3 { get { return 509; } }
        public static uint KeyLaunchApp4 { get { return 510; } }
        public static uint KeyLaunchApp5 { get { return 511; } }
        public static uint KeyLaunchApp6 { get { return 512; } }
        public static uint KeyLaunchApp7 { get { return 513; } }
        public static uint KeyLaunchApp8 { get { return 514; } }
        public static uint KeyLongTapMenu { get { return 515; } }
        public static uint KeyFuncWifi { get { return 516; } }
        public static uint KeyControllerPairing { get { return 517; } }
        public static uint KeyVolumeDirect { get { return 518; } }
        public static uint KeyNoiseReduction { get { return 519; } }
        /// <summary>
        /// The highest code with a property, 520. It is also the last index the constructor fills.
        /// </summary>
        public static uint KeyHelp { get { return 520; } }
    }
}
