/*
 * Parses GGA, GNS, GSA, GSV and RMC fields from argV through nextToken and accumulates them in
 * fields shared across sentences. GGA, GNS and RMC compare their time stamp with the other kind's
 * last stamp. Each calls BuildGPSSolution when the stamps differ, before overwriting position, so
 * a solution is emitted from the fields gathered so far. GSA records used satellite numbers in a
 * UsedNavPRN bitset. GSV fills the per-channel arrays and flags channels whose satellite is in
 * that set. argV and argIndex are never assigned here and must be loaded before a ProcessMsg call.
 */
using System;

namespace Main
{
	class NavSat_NMEA
	{
	public const int NCHANNELS = 12;

	private const double Deg2Rad = 0.017453292519943295;
	/// <summary>
	/// Bit flags combined into nav in ProcessMsgRMC.
	/// </summary>
	private const int NAVF_SIMULATED = 4;
	private const int NAVF_DGPS = 0x400;

	public enum GGAQuality
		{
		None = 0,
		GPS = 1,
		Differential = 2,
		PPS = 3,
		RTK = 4,
		RTKFloat = 5,
		Estimate = 6,
		Manual = 7,
		Simuilation = 8
		};

	protected int argIndex;
	int utcTime;
	protected string[] argV;
	/// <summary>
	/// -1 means not received since ClearVisData; a parsed sentence with an empty field sets 0
	/// instead.
	/// </summary>
	double gdop = -1, pdop = -1, hdop = -1, vdop = -1, tdop = -1;
	int dayNumber;

	NavSat.NavSatTypes gga_satType;
	double gga_latitudeDegs, gga_longitudeDegs;
	GGAQuality gga_quality;
	double gga_mslHeightM, gga_geoidSepM;
	int nSolution, nTracked;
	double cog, sog, magVar;
	UsedNavPRN usedPRN = new UsedNavPRN();
	/// <summary>
	/// Parallel per-channel arrays; GSV message n fills slots (n-1)*4 to (n-1)*4+3.
	/// </summary>
	short[] prnVis = new short[NCHANNELS], snr = new short[NCHANNELS], status = new short[NCHANNELS];
	double[] azim = new double[NCHANNELS], elev = new double[NCHANNELS];

	NavSat gpsRx;

	/// <summary>
	/// Latest GGA/GNS and RMC time stamps, compared to decide when a new time stamp starts a
	/// solution.
	/// </summary>
	String GPGGA_timeStamp, GPRMC_timeStamp;

	public NavSat_NMEA(NavSat gpsRx)
		{
		this.gpsRx = gpsRx;
		ClearVisData();
		}

	public void ClearVisData()
		{
		nTracked = 0;
		nSolution = 0;
		usedPRN.Clear();

		for (int i = 0; i < NCHANNELS; i++)
			{
			prnVis[i] = 0;
			azim[i] = 0;
			// -99 marks an unknown elevation.
			elev[i] = -99;
			snr[i] = 0;
			status[i] = 0;
			}
		gdop = pdop = hdop = vdop = tdop = -1;
		}

	public void BuildGPSSolution()
		{
		GPSSolution soln = new GPSSolution();
		soln.UTCTime_ms = utcTime;
		soln.DayNumber = dayNumber;
		soln.NTracked = nTracked;
		// Only the low 7 bits of the count are passed on.
		soln.NSolution = (nSolution & 0x7f);
		soln.WGS84_LatitudeRads = gga_latitudeDegs*Deg2Rad;
		soln.WGS84_longitudeRads = gga_longitudeDegs*Deg2Rad;
		// Ellipsoid height is MSL height plus geoid separation, for example 100 m + 47 m = 147 m.
		soln.WGS84_Height_m = gga_mslHeightM+gga_geoidSepM;
		soln.GeodSeparation_m = gga_geoidSepM;
		soln.GroundSpeed_ms = sog;
		soln.TrueCourseRads = cog*Deg2Rad;
		soln.MagVarRads = magVar*Deg2Rad;
		soln.ClimbRate_ms = 0;
		soln.GDOP = gdop;
		soln.HDOP = hdop;
		soln.VDOP = vdop;
		soln.PDOP = pdop;
		soln.TDOP = tdop;
		soln.NavValid.SetGGAQuality(gga_quality,gga_satType);

		// Copies the first nTracked channels, capped at NCHANNELS; the next loop zeroes the
		// remainder.
		for (int i = 0; i < nTracked && i < NCHANNELS; i++)
			{
			soln.Flags[i] = status[i];
			soln.CNo[i] = snr[i];
			soln.Prn[i] = prnVis[i];
			soln.AzimRads[i] = azim[i]*Deg2Rad;
			soln.ElevRads[i] = elev[i]*Deg2Rad;
			}
		for (int i = nTracked; i < NCHANNELS; i++)
			{
			soln.Flags[i] = 0;
			soln.CNo[i] = 0;
			soln.Prn[i] = 0;
			soln.AzimRads[i] = 0;
			soln.ElevRads[i] = 0;
			}
		AntiTerm.Visualise_GPS.setFromGPSSolution(soln);
		}

	protected void ProcessMsgGGA(NavSat.NavSatTypes satType)
		{
		gga_satType = satType;

		try
			{
			GPGGA_timeStamp = nextToken();
			utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);
			if (GPRMC_timeStamp == null || !GPRMC_timeStamp.Equals(GPGGA_timeStamp))
				BuildGPSSolution();

			gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),2);
			gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),3);
			gga_quality = GGAQuality.None;
			String s = nextToken();
			if (s.Length > 0)
				gga_quality = (GGAQuality)int.Parse(s);

			// Skips the satellites-in-use field.
			nextToken();
			hdop = 0;
			s = nextToken();
			if (s.Length > 0)
				hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			gga_mslHeightM = 0;
			s = nextToken();
			if (s.Length > 0)
				gga_mslHeightM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			// Skips the altitude units field that precedes geoid separation.
			s = nextToken();
			gga_geoidSepM = 0;
			s = nextToken();
			if (s.Length > 0)
				gga_geoidSepM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
		catch (Exception)
			{
			}
		}

	protected void ProcessMsgGSA()
		{
		try
			{
			// The first two fields are skipped, then twelve satellite-number fields follow.
			string s = nextToken();
			s = nextToken();

			usedPRN.Clear();
			nSolution = 0;
			for (int i = 0; i < NCHANNELS; i++)
				{
				s = nextToken();
				if (s.Length > 0)
					{
					try
						{
						// The byte cast keeps the low 8 bits, for example 300 becomes 44.
						int prn = (byte)int.Parse(s);
						if (prn > 0)
							{
							usedPRN.Set(prn);
							nSolution++;
							}
						}
					catch (Exception)
						{
						}
					}
				}
			pdop = 0;
			s = nextToken();
			if (s.Length > 0)
				pdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			hdop = 0;
			s = nextToken();
			if (s.Length > 0)
				hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			vdop = 0;
			s = nextToken();
			if (s.Length > 0)
				vdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
		catch (Exception)
			{
			}
		}

	protected void ProcessMsgGSV()
		{
		try
			{
			String s = nextToken();
			int nsen = 0;

			s = nextToken();
			if (s.Length > 0)
				nsen = int.Parse(s);
			// nsen is this message's number within the GSV set; message 1 restarts the nSolution
			// count.
			if (nsen <= 0)
				return;
			if (nsen == 1)
				nSolution = 0;

			nTracked = 0;
			s = nextToken();
			if (s.Length > 0)
				nTracked = int.Parse(s);

			// Message 4 or higher makes j reach 12 and overrun the arrays; the catch then ends the
			// parse.
			int j = (nsen-1)*4;
			for (int i = 0; i < 4; i++)
				{
				int prn = 0;
				s = nextToken();
				if (s.Length > 0)
					prn = int.Parse(s);
				prnVis[j] = (short)prn;
				if (prn > 0)
					{
					// Clears the low 4 status bits, sets 7 for a used satellite and adds 8 under
					// differential quality, giving 15.
					status[j] &= ~0x0f;
					if (usedPRN.IsPRN(prn))
						{
						status[j] |= 7;
						nSolution++;
						if (gga_quality == GGAQuality.Differential)
							status[j] |= 8;
						}
					}
				s = nextToken();
				if (s.Length > 0)
					elev[j] = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				else
					elev[j] = -99;

				s = nextToken();
				if (s.Length > 0)
					azim[j] = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				// Negative azimuths wrap, so -10 becomes 350.
				if (azim[j] < 0)
					azim[j] += 360;

				s = nextToken();
				snr[j] = 0;
				if (s.Length > 0)
					snr[j] = (byte)int.Parse(s);
				j++;
				}
			}
		catch (Exception)
			{
			}
		}

	protected void ProcessMsgGNGNS()
		{
		gga_satType = NavSat.NavSatTypes.INTEGRATED_NMEA;

		try
			{
			GPGGA_timeStamp = nextToken();
			utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);
			if (GPRMC_timeStamp == null || !GPRMC_timeStamp.Equals(GPGGA_timeStamp))
				BuildGPSSolution();

			gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),2);
			gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),3);
			gga_quality = GGAQuality.None;
			String s = nextToken();
			if (s.Length > 0)
				{
				// The first letter found in this order wins, so "DA" gives GPS.
				if (s.IndexOf('A') >= 0)
					gga_quality = GGAQuality.GPS;
				else if (s.IndexOf('D') >= 0)
					gga_quality = GGAQuality.Differential;
				else if (s.IndexOf('P') >= 0)
					gga_quality = GGAQuality.PPS;
				else if (s.IndexOf('E') >= 0)
					gga_quality = GGAQuality.Estimate;
				else if (s.IndexOf('S') >= 0)
					gga_quality = GGAQuality.Simuilation;
				else if (s.IndexOf('R') >= 0)
					gga_quality = GGAQuality.RTK;
				else if (s.IndexOf('F') >= 0)
					gga_quality = GGAQuality.RTKFloat;
				else if (s.IndexOf('M') >= 0)
					gga_quality = GGAQuality.Manual;
				}

			nextToken();
			hdop = 0;
			s = nextToken();
			if (s.Length > 0)
				hdop = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			gga_mslHeightM = 0;
			s = nextToken();
			if (s.Length > 0)
				gga_mslHeightM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			gga_geoidSepM = 0;
			s = nextToken();
			if (s.Length > 0)
				gga_geoidSepM = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
		catch (Exception)
			{
			}
		}

	protected void ProcessMsgRMC(NavSat.NavSatTypes satType)
		{
		gga_satType = satType;

		cog = 0;
		sog = 0;

		String s = nextToken();
		// An empty time field copies the GGA stamp and stops, leaving cog and sog at zero.
		if (s.Length == 0)
			{
			GPRMC_timeStamp = GPGGA_timeStamp;
			return;
			}
		GPRMC_timeStamp = s;
		utcTime = NavSat.GetTimeFromString(GPGGA_timeStamp);
		if (GPGGA_timeStamp == null || !GPGGA_timeStamp.Equals(GPRMC_timeStamp))
			BuildGPSSolution();

		try
			{
			int nav = NAVF_SIMULATED;
			s = nextToken();
			if (s.Length > 0 && s[0] == 'A')
				nav = 0;
			if (gga_quality == GGAQuality.Differential)
				nav |= NAVF_DGPS;

			gga_latitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),2);
			gga_longitudeDegs = NavSat.GetLatLongFromST(nextToken(),nextToken(),3);

			s = nextToken();
			if (s.Length > 0)
				{
				sog = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				// Converts knots to m/s, so 10 knots becomes 5.144 m/s.
				sog = sog*0.5144444;
				}

			s = nextToken();
			if (s.Length > 0)
				cog = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			s = nextToken();
			dayNumber = NavSat.GetDayNumberFromString(s);
			s = nextToken();
			magVar = 0;
			if (s.Length > 0)
				magVar = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			s = nextToken();
			// A 'W' hemisphere makes the magnetic variation negative.
			if (s.Length > 0 && s[0] == 'W')
				magVar = -magVar;
			}
		catch (Exception e)
			{
			Console.WriteLine("GPRMC: "+e);
			}
		}

	protected String nextToken()
		{
		// Returns "" once tokens run out, so missing trailing fields read as empty.
		if (argIndex == argV.Length) return "";
		return argV[argIndex++];
		}
	} // class NavSat_NMEA

	/// <summary>
	/// A bitset of satellite numbers 1 to 256: eight ints of 32 bits, with number p at bit p-1. For
	/// example, 33 sits at entry 1, bit 0. Numbers of 0 or less are ignored.
	/// </summary>
	class UsedNavPRN
	{
	private const int MAXPRN = 255;
	private const int BITS_PER_ENTRY = 32;
	int[] used = new int[MAXPRN/BITS_PER_ENTRY+1];

	public UsedNavPRN()
		{
		Clear();
		}

	public void Clear()
		{
		for (int i = 0; i <  used.Length; i++)
			used[i] = 0;
		}

	public void Set(int prn)
		{
		prn--;
		if (prn < 0) return;
		int idx = prn/BITS_PER_ENTRY;
		int pos = (prn & (BITS_PER_ENTRY-1));
		used[idx] |= (1<<pos);
		}

	public  bool IsPRN(int prn)
		{
		prn--;
		if (prn < 0) return false;
		int idx = prn/BITS_PER_ENTRY;
		int pos = (prn & (BITS_PER_ENTRY-1));
		return (used[idx] & (1<<pos)) != 0;
		}
	}

} // namespace Main
