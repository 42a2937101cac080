/*
 * Parses tokenised NMEA sentences (GGA, GNS, GSA, GSV and RMC) into fields that carry over from
 * one sentence to the next. Each ProcessMsg method reads its fields in order through nextToken, so
 * argV and argIndex must point at the sentence's first field before the call. GSA marks the
 * satellites used in the fix in a UsedNavPRN bit set, and GSV later uses that set to flag channels
 * and count them. When a GGA/GNS or RMC timestamp differs from the last one seen on the other
 * sentence type, BuildGPSSolution packs the data gathered so far into a GPSSolution. It passes
 * that to AntiTerm.Visualise_GPS and clears the used set for the next epoch. NavValid turns the
 * fix quality and receiver type into validity flags and a short text.
 */
using System;

namespace Main
{
	class NavSat_NMEA
	{
		public const int NCHANNELS = 12;

		private const double RAD_PER_DEGREE = 0.017453292519943295;
		private const int NAV_NO_FIX = 4;
		private const int NAV_CORRECTIONS = 1024;

		/// <summary>
		/// Ordinals follow the GGA quality field's integers because ProcessMsgGGA casts the parsed
		/// number directly, so "2" becomes Differential and "4" becomes RTK.
		/// </summary>
		public enum GGAQuality {
			None,
			GPS,
			Differential,
			PPS,
			RTK,
			RTKFloat,
			Estimate,
			Manual,
			Simuilation
		}

		/// <summary>
		/// Nothing in this class assigns argV or argIndex; a subclass must fill them before calling
		/// a ProcessMsg method.
		/// </summary>
		protected int argIndex;
		protected String[] argV;

		private int		utcTime;
		private int		dayNumber;
		private NavSat.NavSatTypes gga_satType;
		private double	gga_latitudeDegs;
		private double	gga_longitudeDegs;
		private GGAQuality gga_quality;
		private double	gga_mslHeightM;
		private double	gga_geoidSepM;
		private int		nSolution;
		private int		nTracked;

		private double	cog;
		private double	sog;
		private double	magVar;

		/// <summary>
		/// -1 means no DOP received since the last ClearVisData; the parsers store 0 when the field
		/// is present but empty.
		/// </summary>
		private double	gdop = -1.0;
		private double	pdop = -1.0;
		private double	hdop = -1.0;
		private double	vdop = -1.0;
		private double	tdop = -1.0;

		/// <summary>
		/// GSA sentences fill this set, GSV reads it to mark channels, and BuildGPSSolution empties
		/// it after each solution.
		/// </summary>
		private UsedNavPRN usedPRN = new UsedNavPRN();

		private NavSat gpsRx;

		/// <summary>
		/// Comparing these two timestamps detects the start of a new epoch, so one solution is
		/// built per time whichever sentence type comes first.
		/// </summary>
		private string GPGGA_timeStamp;
		private string GPRMC_timeStamp;

		/// <summary>
		/// Per-channel slots 0..11, filled four at a time by GSV message number.
		/// </summary>
		private short[] prnVis = new short [NCHANNELS];
		private double[] azim = new double [NCHANNELS];
		private double[] elev = new double [NCHANNELS];
		private short[] snr = new short [NCHANNELS];
		private short[] status = new short [NCHANNELS];

		public NavSat_NMEA(NavSat gpsRx)
		{
			this.gpsRx = gpsRx;
			ClearVisData();
		}

		public void ClearVisData() {
			nTracked = 0;
			nSolution = 0;
			usedPRN.Clear();
			for (int i = 0; i < NCHANNELS; i++) {
				prnVis[i] = 0;
				azim[i] = 0.0;
				// -99 marks an unknown elevation, the same value GSV stores for an empty field.
				elev[i] = -99.0;
				snr[i] = 0;
				status[i] = 0;
			}
			gdop = -1.0;
			pdop = -1.0;
			hdop = -1.0;
			vdop = -1.0;
			tdop = -1.0;
		}

		/// <summary>
		/// Called before the new epoch's fields are parsed, so it publishes the values gathered for
		/// the previous epoch.
		/// </summary>
		public void BuildGPSSolution() {
			// A new sentence has arrived,
			// so make up a visualisation record from the
			// visibility data received.

			GPSSolution solutionRx = new GPSSolution();

 			// Build up navigation solution data
			solutionRx.UTCTime_ms = utcTime;
			solutionRx.DayNumber = dayNumber;
			solutionRx.NTracked = nTracked;
			// The mask keeps the low seven bits, so the count stays in 0..127.
			solutionRx.NSolution = nSolution & 0x7f;
			solutionRx.WGS84_LatitudeRads = gga_latitudeDegs * RAD_PER_DEGREE;
			solutionRx.WGS84_longitudeRads = gga_longitudeDegs * RAD_PER_DEGREE;
			// Ellipsoid height is MSL height plus geoid separation, e.g. 100 m + 47 m gives 147 m.
			solutionRx.WGS84_Height_m = gga_mslHeightM + gga_geoidSepM;
			solutionRx.GeodSeparation_m = gga_geoidSepM;
			solutionRx.GroundSpeed_ms = sog;
			solutionRx.TrueCourseRads = cog * RAD_PER_DEGREE;
			solutionRx.MagVarRads = magVar * RAD_PER_DEGREE;
			solutionRx.ClimbRate_ms = 0;

			// Build up accuracy data
			solutionRx.GDOP = gdop;
			solutionRx.HDOP = hdop;
			solutionRx.VDOP = vdop;
			solutionRx.PDOP = pdop;
			solutionRx.TDOP = tdop;
			solutionRx.NavValid.SetGGAQuality(gga_quality, gga_satType);

			// Build up visibility data
			// (Only include PRN data for channels where we're tracking something)
			int nChannels = Math.Max(0, Math.Min(nTracked, NCHANNELS));
			int i = 0;
			for (; i < nChannels; i++) {
				solutionRx.Flags[i]	   = status[i];
				solutionRx.CNo[i]	   = snr[i];
				solutionRx.Prn[i]	   = prnVis[i];
				solutionRx.AzimRads[i] = azim[i] * RAD_PER_DEGREE;
				solutionRx.ElevRads[i] = elev[i] * RAD_PER_DEGREE;
			}
			for (i = nChannels; i < NCHANNELS; i++) {
				solutionRx.Flags[i]	   = 0;
				solutionRx.CNo[i]	   = 0;
				solutionRx.Prn[i]	   = 0;
				solutionRx.AzimRads[i] = 0.0;
				solutionRx.ElevRads[i] = 0.0;
			}
			AntiTerm.Visualise_GPS.setFromGPSSolution(solutionRx);

			// The next fix's precision sentences (one or more per constellation) build the used
			// set afresh.
			usedPRN.Clear();
		}

		/// <summary>
		/// Field order: time, latitude, N/S, longitude, E/W, quality, satellite count, HDOP,
		/// altitude, altitude units, geoid separation. Any parse exception is swallowed, so fields
		/// read before the failure keep their new values and later ones keep their old values.
		/// </summary>
		protected void ProcessMsgGGA(NavSat.NavSatTypes satType) {
			gga_satType = satType;
			try {
				GPGGA_timeStamp = nextToken();

				// A solution is skipped when an RMC with the same timestamp has already triggered
				// one for this epoch.
				if (GPRMC_timeStamp == null || (!GPRMC_timeStamp.Equals(GPGGA_timeStamp))) {
					BuildGPSSolution();
				}

				// Preserve the utcTime now in case there's no GPRMC
				utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);
				gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 2);
				gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 3);

				gga_quality = GGAQuality.None;
				var s = nextToken();
				if (s.Length > 0) {
					gga_quality = (GGAQuality)int.Parse(s);
				}

				nextToken(); // nSol - we'll use GSA instead.

				hdop = 0;
				s = nextToken();
				if (s.Length > 0) {
					hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				gga_mslHeightM = 0;
				s = nextToken();
				if (s.Length > 0) {
					gga_mslHeightM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}
				// The units token is read only to keep the position right for the geoid
				// separation.
				s = nextToken();	// units

				gga_geoidSepM  = 0;
				s = nextToken();
				if (s.Length > 0) {
					gga_geoidSepM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}
			} catch (Exception) {
			}

		}

		/// <summary>
		/// Field order: mode, fix type, twelve PRN slots, PDOP, HDOP, VDOP. Several GSA sentences
		/// in one epoch add to the same used set, but each one restarts nSolution at zero.
		/// </summary>
		protected void ProcessMsgGSA() {
			try {
				// Number of visible PRNs matches number of tokens
				string s = nextToken();	// mode
							
				s = nextToken();// fix

				nSolution = 0;
				for (int i = 0; i < 12; i++) {
					s = nextToken(); // prn
					if (s.Length > 0) {
						try {
							// The byte cast keeps the value within 0..255, so it fits the 256-bit
							// set.
							int prn = (byte)int.Parse(s);
							if (prn > 0) {
								usedPRN.Set(prn);
								nSolution++;
							}
						} catch (Exception) {
						}
					}
				}

				pdop = 0.0;
				s = nextToken(); //pdop
				if (s.Length > 0) {
					pdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				hdop = 0.0;
				s = nextToken();
				if (s.Length > 0) {
					hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				vdop = 0.0;
				s = nextToken();
				if (s.Length > 0) {
					vdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

			} catch (Exception) {
			}
		}
		
		/// <summary>
		/// Reads the message number, then satellites in view, then up to four blocks of PRN,
		/// elevation, azimuth and SNR; the total-message count is skipped. Message n fills channels
		/// (n-1)*4 onward, so message 3 fills 8..11 and message 4 stops at once.
		/// </summary>
		protected void ProcessMsgGSV() {
			try {
				// Number of visible PRNs matches number of tokens.
				var s = nextToken();

				int msgNum = 0;
				s = nextToken();
				if (s.Length > 0) {
					msgNum = int.Parse(s);
				}
				if (msgNum <= 0) {
					return;
				}

				// The first message restarts the used-satellite count, so after a full GSV set
				// nSolution counts used PRNs seen in view.
				if (msgNum == 1) {
					nSolution = 0;
				}

				nTracked = 0;
				s = nextToken();
				if (s.Length > 0) {
					nTracked = Math.Max(0, Math.Min(int.Parse(s), NCHANNELS));
				}

				int ch = (msgNum - 1) * 4;
				for (int i = 0; i < 4; i++) {
					if (ch < 0 || ch >= NCHANNELS) {
						break;
					}
					int prn = 0;
					s = nextToken();
					if (s.Length > 0) {
						prn = int.Parse(s);
					}
					prnVis[ch] = (short) prn;
					if (prn > 0) {
						// Only the low four flag bits are rewritten: 0x7 for a used PRN, plus 8
						// under a differential fix, giving 0xF.
						status[ch] &= ~0xf;
						if (usedPRN.IsPRN(prn)) {
							status[ch] |= 0x7;	// sol, Alm, Eph
							nSolution++;
							if (gga_quality == GGAQuality.Differential) {
							    status[ch] |= 8;
							}
						}
					}

					s = nextToken();
					if (s.Length > 0) {
						elev[ch] = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
					} else {
						elev[ch] = -99.0;
					}

					s = nextToken();
					if (s.Length > 0) {
						azim[ch] = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
					}
					// A negative azimuth is wrapped, e.g. -30 becomes 330; an empty field keeps
					// the slot's previous value.
					if (azim[ch] < 0) {
						azim[ch] += 360;
					}

					s = nextToken();
					snr[ch] = 0;
					if (s.Length > 0) {
						snr[ch] = (byte) int.Parse(s);
					}

					ch++;
				}

			} catch (Exception) {
			}
		}

		/// <summary>
		/// Same layout as GGA except that there is no altitude-units token. The mode field holds
		/// one letter per constellation, and the first letter tested in this order decides the
		/// quality, e.g. "NR" gives RTK and "AD" gives GPS.
		/// </summary>
		protected void ProcessMsgGNGNS() {
			gga_satType = NavSat.NavSatTypes.INTEGRATED_NMEA;
			try {
				GPGGA_timeStamp = nextToken();

				if (GPRMC_timeStamp == null || !GPRMC_timeStamp.Equals(GPGGA_timeStamp)) {
					BuildGPSSolution();
				}

				// Preserve the utcTime now in case there's no GPRMC
				utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);
				gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 2);
				gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 3);

				gga_quality = GGAQuality.None;
				var s = nextToken();
				if (s.Length > 0) {
					if (s.IndexOf('A') >= 0) {
						gga_quality = GGAQuality.GPS;
					} else if (s.IndexOf('D') >= 0) {
						gga_quality = GGAQuality.Differential;
					} else if (s.IndexOf('P') >= 0) {
						gga_quality = GGAQuality.PPS;
					} else if (s.IndexOf('E') >= 0) {
						gga_quality = GGAQuality.Estimate;
					} else if (s.IndexOf('S') >= 0) {
						gga_quality = GGAQuality.Simuilation;
					} else if (s.IndexOf('R') >= 0) {
						gga_quality = GGAQuality.RTK;
					} else if (s.IndexOf('F') >= 0) {
						gga_quality = GGAQuality.RTKFloat;
					} else if (s.IndexOf('M') >= 0) {
						gga_quality = GGAQuality.Manual;
					}
				}

				nextToken(); // nSol - we'll use GSA instead.

				hdop = 0;
				s = nextToken();
				if (s.Length > 0) {
					hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				gga_mslHeightM = 0;
				s = nextToken();
				if (s.Length > 0) {
					gga_mslHeightM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				gga_geoidSepM  = 0;
				s = nextToken();
				if (s.Length > 0) {
					gga_geoidSepM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}
			} catch (Exception) {
			}

		}

		/// <summary>
		/// Field order: time, status, latitude, N/S, longitude, E/W, speed (knots), course, date
		/// DDMMYY, magnetic variation, E/W. An empty time copies the GGA timestamp and returns
		/// without parsing, so no solution is built for that sentence.
		/// </summary>
		protected void ProcessMsgRMC(NavSat.NavSatTypes satType) {
			gga_satType = satType;
			cog = 0.0;
			sog = 0.0;

			var s = nextToken();	// UTC Time

			if (s.Length == 0) {
				// No time on GPRMC - sometimes happens.
				// Let's assume it's the same as the GPGGA
				GPRMC_timeStamp = GPGGA_timeStamp;
				return;
			}
			GPRMC_timeStamp = s;
			utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);

			if (GPGGA_timeStamp == null ||  (!GPGGA_timeStamp.Equals(GPRMC_timeStamp))) {
				// A new GPRMC sentence has arrived,
				// so make up a solution record from the 
				// navigation data received.
				BuildGPSSolution();
			}

			try {
				int status = NAV_NO_FIX;
				s = nextToken();	// valid data?
				if (s.Length != 0 && s[0] == 'A') {
					status = 0;
				}
				if (gga_quality == GGAQuality.Differential) {
					status |= NAV_CORRECTIONS;
				}

				gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 2);
				gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(), nextToken(), 3);

				s = nextToken();	// Speed over ground (kt)
				if (s.Length > 0) {
					sog = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
					// Knots to metres per second, e.g. 10 kt gives about 5.144 m/s.
					sog *= 0.5144444;
				}

				s = nextToken();	// Course Over Ground (Degs)
				if (s.Length > 0) {
					cog = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				s = nextToken(); // Date DDMMYY
				dayNumber = NavSat.GetDayNumberFromString(s);

				s = nextToken();	// Magnetic variation (degs East)
				magVar = 0.0;
				if (s.Length != 0) {
					magVar = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				}

				s = nextToken();	// Sense of variation
				// Westerly variation is stored as negative, e.g. 2.5 W gives -2.5.
				if (s.Length != 0 && s[0] == 'W') {
					magVar = -magVar;
				}
			} catch (Exception ex) {
				Console.WriteLine("GPRMC: " + ex);
			}
		}

		/// <summary>
		/// Past the last token it returns an empty string, so missing trailing fields parse as
		/// their defaults.
		/// </summary>
		protected String nextToken() {
            if (argIndex == argV.Length) {
                return "";
            }
			return argV[argIndex++];
		}
	}

	/// <summary>
	/// Bit set of PRNs 1..256 held in eight 32-bit words; PRN p uses bit p-1, so PRN 33 is word 1,
	/// bit 0. PRN 0 and negative values are ignored.
	/// </summary>
	class UsedNavPRN {
		private const int MAXPRN = 0xff;
		private const int BITS_PER_ENTRY = 32;
		private int[] used = new int[MAXPRN/BITS_PER_ENTRY+1];

		// Empty NMEA GAP doesn't fit the NMEA spec as soon as Glonass is introduced
		// as we'll get list of 12 SVs from each Constellation without the two nulls.
		// The current implementation would correctly determine used NMEA-only ones,
		// but not with an SBAS active.

		public UsedNavPRN() {
			Clear();
		}

		public void Clear() {
			for (int i = 0; i < used.Length; i++) {
				used[i] = 0;
			}
		}

		public void Set(int prn) {
			prn--;
			if (prn < 0) {
				return;
			}
			int subscr = prn/BITS_PER_ENTRY;
			int bit = prn & 0x1f;
			used[subscr] |= (1 << bit);
		}

		public bool IsPRN(int prn) {
			prn--;
			if (prn < 0) {
				return false;
			}
			int subscr = prn/BITS_PER_ENTRY;
			int bit = prn & 0x1f;
			return (used[subscr] & (1 << bit)) != 0;
		}
	}

	class NavValid {
		private bool isValid;
		private bool isDifferential;
		private bool isIntegrated;
		private bool isSimulated;

        public NavValid() {
            Clear();
        }

        public void Set(NavValid fromNavValid) {
			isValid = fromNavValid.isValid;
			isDifferential = fromNavValid.isDifferential;
			isIntegrated = fromNavValid.isIntegrated;
			isSimulated = fromNavValid.isSimulated;
        }

		public void Clear() {
			isValid =
			isDifferential =
			isIntegrated =
			isSimulated = false;
		}

		/// <summary>
		/// None leaves every flag false; any other quality sets valid. For example, Differential
		/// with INTEGRATED_NMEA sets valid, differential and integrated.
		/// </summary>
		public void SetGGAQuality(NavSat_NMEA.GGAQuality ggaQuality, NavSat.NavSatTypes satType) {
			Clear();	// Assume invalid
			if (ggaQuality == NavSat_NMEA.GGAQuality.None) {
				return;
			}
			isValid = true;	// for now
			if (ggaQuality == NavSat_NMEA.GGAQuality.Differential) {
				isDifferential = true;
			}
			if (ggaQuality == NavSat_NMEA.GGAQuality.Simuilation) {
				isSimulated = true;
			}
			if (satType == NavSat.NavSatTypes.INTEGRATED_NMEA) {
				isIntegrated = true;
			}
		}

		/// <summary>
		/// Simulated replaces "Valid", and the other flags are appended, e.g. "Simulated,
		/// Integrated".
		/// </summary>
		public override string ToString() {
			if (!isValid) {
				return "Not Valid";
			}
			string str = "Valid";
			if (isSimulated) {
				str = "Simulated";
			}
			if (isDifferential) {
				str += ", Differential";
			}
			if (isIntegrated) {
				str += ", Integrated";
			}
			return str;
		}
	}
}
