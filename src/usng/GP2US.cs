/*
 * Converts a latitude and longitude, given as fixed-column degree-minute-second strings, into a US
 * National Grid reference on the NAD27 or NAD83 ellipsoid. Callers set the inputs with setLat,
 * setLon and setDatum, then call getGP2US, which validates each input and, if all pass, runs
 * GP_TO_US. In that run, DATUMM picks the ellipsoid constants, DRGPUS finds the zone and latitude
 * band, TCONST and TMGRID compute the UTM northing and easting, and UTM2USNG adds the 100 km
 * square letters and formats USNG_VALUE. All of this state passes through fields. The conversion
 * steps set ERROR but never clear it, so the caller must reset it before each run and check it
 * afterwards.
 */
using System;
using System.Globalization;

namespace usng
{
    class GP2US
    {
        /// <summary>
        /// Precision code read by GET_100_LEVEL and UTM2USNG: 1 gives metres (five digits per
        /// axis), 2 gives tens of metres and any other value hundreds. Nothing in this class
        /// changes it from 1.
        /// </summary>
        private int PCODE = 1;
        /// <summary>
        /// Set by any failed check or out-of-range latitude band; only the constructors set it back
        /// to false.
        /// </summary>
        public bool ERROR;
        /// <summary>
        /// Written only by FIND_GZD for latitudes beyond the band limits; input-format failures
        /// leave it unchanged.
        /// </summary>
        public string ErrMsg;
        /// <summary>
        /// Result of the last conversion that got past validation, e.g. "18 S UJ 23480 06470 (NAD
        /// 83)".
        /// </summary>
        public string USNG_VALUE;

        private string LAT;
        private string LATDIR;
        private int LATDEG;
        private int LATMIN;
        private double LATSEC;

        private string LON;
        private string LONDIR;
        private int LONDEG;
        private int LONMIN;
        private double LONSEC;

        private string DATUM;

        /// <summary>
        /// Semi-major axis in metres, inverse flattening, flattening and eccentricity squared (2f -
        /// f²); DATUMM sets these and TCONST recomputes F and ESQ from RF.
        /// </summary>
        private double ER;
        private double RF;
        private double F;
        private double ESQ;

        /// <summary>
        /// Six 20-by-8 tables of 100 km square IDs, indexed [row, column] and filled by the
        /// constructors; FIND_SET picks one by zone number.
        /// </summary>
        private string[,] SET1;       /*---CHARACTER ARRAY TO HOLD THE---*/
        private string[,] SET2;       /*---FOUR LEGAL GRID ID'S---*/
        private string[,] SET3;       /*---FOR THE USNG COORDINATE---*/
        private string[,] SET4;       /*---SYSTEM.---*/
        private string[,] SET5;
        private string[,] SET6;

        /// <summary>
        /// Fills the letter tables only; the inputs must still be set before getGP2US.
        /// </summary>
        public GP2US()
        {
            ERROR = false;
            FILL_SET1();
            FILL_SET2();
            FILL_SET3();
            FILL_SET4();
            FILL_SET5();
            FILL_SET6();
            
        }

        /// <summary>
        /// Stores the inputs, fills the tables and converts at once. The tables must be filled
        /// before getGP2US because GET_100_LEVEL reads them.
        /// </summary>
        public GP2US(string lat, string lon, string Datum)
        {
            ERROR = false;
            setLat(lat);
            setLon(lon);
            setDatum(Datum);
            FILL_SET1();
            FILL_SET2();
            FILL_SET3();
            FILL_SET4();
            FILL_SET5();
            FILL_SET6();
            getGP2US();
        }
        /// <summary>
        /// The setters only store values; nothing is checked until getGP2US.
        /// </summary>
        public void setLat(String lat)
        {
            LAT = lat;
        }
        public void setLon(String lon)
        {
            LON = lon;
        }
        public void setDatum(String datum)
        {
            DATUM = datum;
        }
        /// <summary>
        /// Runs the checks in order and stops at the first stage that leaves ERROR set. Because the
        /// checks only set ERROR, an error left over from an earlier call also stops this one.
        /// </summary>
        public void getGP2US()
        {

            CHECK_IN_LAT();
            if(ERROR == true)
                return;

            CHECK_IN_LON();
            if (ERROR == true)
                return;

            CHECK_IN_DATUM();
            if (ERROR == true)
                return;

            GP_TO_US();
        }
        /// <summary>
        /// Parses LAT by fixed position: letter at 0, degrees at 1-2, minutes at 3-4 and seconds
        /// from 5 to the end. A wrong letter does not stop parsing. A parse failure or short string
        /// is caught and flagged, and the range checks then run on whatever values the fields
        /// already hold.
        /// </summary>
        public void CHECK_IN_LAT()
        {
            try
            {
                LATDIR = LAT.Substring(0, 1).ToUpper();
                if (LATDIR != "N" && LATDIR != "S")
                {
                    ERROR = true;
                }
                LATDEG = Convert.ToInt32(LAT.Substring(1, 2));
                LATMIN = Convert.ToInt32(LAT.Substring(3, 2));
                LATSEC = Convert.ToDouble(LAT.Substring(5), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                ERROR = true;
            }
            // Accepts degrees 0 to 89, minutes 0 to 59 and seconds from 0 up to but not including
            // 60, so exactly 90 degrees is rejected.
            if (LATDEG < 0 || LATDEG >= 90)
            {
                ERROR = true;
            }
            if (LATMIN < 0 || LATMIN >= 60)
            {
                ERROR = true;
            }
            if (LATSEC < 0.0 || LATSEC >= 60.0)
            {
                ERROR = true;
            }
        }
        /// <summary>
        /// Same scheme with three degree digits: letter at 0, degrees at 1-3, minutes at 4-5 and
        /// seconds from 6, e.g. "W0770211.4". Degrees may run from 0 to 359.
        /// </summary>
        public void CHECK_IN_LON()
        {
            try
            {
                LONDIR = LON.Substring(0, 1).ToUpper();
                if (LONDIR != "W" && LONDIR != "E")
                {
                    ERROR = true;
                }
                LONDEG = Convert.ToInt32(LON.Substring(1, 3));
                LONMIN = Convert.ToInt32(LON.Substring(4, 2));
                LONSEC = Convert.ToDouble(LON.Substring(6), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                ERROR = true;
            }
            if (LONDEG < 0 || LONDEG >= 360)
            {
                ERROR = true;
            }
            if (LONMIN < 0 || LONMIN >= 60)
            {
                ERROR = true;
            }
            if (LONSEC < 0.0 || LONSEC >= 60.0)
            {
                ERROR = true;
            }
        }
        public void CHECK_IN_DATUM()
        {
            // The datum must be exactly "83" or "27"; anything else, including null, fails.
            if (DATUM != "83" && DATUM != "27")
            {
                ERROR = true;
            }
        }
        public void GP_TO_US()
        {
            // DATUMM must run first, because DRGPUS passes ER and RF on to TCONST.
            DATUMM();
            DRGPUS();
        }
        /// <summary>
        /// Clarke 1866 constants for "27" and GRS 80 for anything else; only "83" can get this far
        /// otherwise.
        /// </summary>
        void DATUMM()
        {
            if (DATUM == "27")
            {
                ER = 6378206.4;
                RF = 294.978698;
                F = 1.0 / RF;
                ESQ = F + F - F * F;
                return;
            }
            ER = 6378137.0;
            RF = 298.257222101;
            F = 1.0 / RF;
            ESQ = F + F - F * F;
        }

        /// <summary>
        /// Converts the parsed values to radians with longitude measured positive west, then picks
        /// the UTM zone, central meridian and false northing. It passes everything to TCONST and
        /// TMGRID before formatting the result.
        /// </summary>
        void DRGPUS()
        {
            long LD, LM, LOND, LONM;
            double SLAT, SLATM, SLOND, SLONM, SLATS, SLONS, DLAT;
            double DLON = 0.0;
            String HEMI, ZONEL;
            double FLAT;
            double PI = 3.14159265358979;
            double RAD = 180.0 / PI;
            LD = LATDEG;
            LM = LATMIN;
            SLATS = LATSEC;
            HEMI = LATDIR;
            LOND = LONDEG;
            LONM = LONMIN;
            SLONS = LONSEC;
            ZONEL = LONDIR;
            SLAT = LD;
            SLATM = LM;
            // DLAT is the magnitude of the latitude; the hemisphere comes in later through FN and
            // FLAT.
            DLAT = (SLAT + (SLATM + SLATS / 60.0) / 60.0) / RAD;
            SLOND = LOND;
            SLONM = LONM;
            if (ZONEL == "E" || ZONEL == "e")
            {
                /*--East longitude taken as west longitude--*/
                DLON = (360.0 - (SLOND + (SLONM + SLONS / 60.0) / 60.0)) / RAD;
                // The truncated west-positive degree chooses the zone, e.g. 10.5 E -> 349.5 ->
                // 349.
                LOND = (long)(360.0 - (SLOND + (SLONM + SLONS / 60.0) / 60.0));
            }
            if (ZONEL == "W" || ZONEL == "w")
            {
                DLON = (SLOND + (SLONM + SLONS / 60.0) / 60.0) / RAD;
            }
            // Signed latitude in degrees, used only for the band letter.
            if (HEMI == "S" || HEMI == "s")
            {
                FLAT = -1.0 * (SLAT + (SLATM + SLATS / 60.0) / 60.0);
            }
            else
            {
                FLAT = SLAT + (SLATM + SLATS / 60.0) / 60.0;
            }
            String GZD = "";
            FIND_GZD(HEMI, FLAT, ref GZD);
            long IZ = 0L;
            long ICM = 0L;
            double CM = 0.0;
            // West longitudes below 180 map to zones 30 down to 1, e.g. 77 W -> 77/6 = 12 -> zone
            // 18, with central meridian 183 - 108 = 75 deg west.
            if (LOND < 180L)
            {
                IZ = LOND / 6L;
                IZ = 30L - IZ;
                ICM = 183L - 6L * IZ;
                CM = ICM / RAD;
            }
            // Converted east longitude maps to zones 31..60: e.g. 10 E -> 350, 350/6 = 58, zone
            // 32, central meridian 543 - 192 = 351 deg west, i.e. 9 E. Exactly 180 (east above 179,
            // or 180 W) is zone 60, central meridian 183 deg west, i.e. 177 E.
            if (LOND >= 180L)
            {
                IZ = LOND / 6L;
                IZ = 90L - IZ;
                ICM = 543L - 6L * IZ;
                CM = ICM / RAD;
            }
            // 10,000,000 m false northing in the south and 0 in the north.
            double FN = 0.0;
            if (HEMI == "S" || HEMI == "s")
            {
                FN = 10000000.0;
            }
            if (HEMI == "N" || HEMI == "n")
            {
                FN = 0.0;
            }
            // UTM false easting and central scale factor. The origin latitude OR is zero, so
            // TCONST yields SO = 0.
            double FE = 500000.0;
            double SF = 0.9996;
            double OR = 0.0;
            double EPS = 0.0;
            double R = 0.0;
            double A = 0.0;
            double B = 0.0;
            double C = 0.0;
            double U = 0.0;
            double V = 0.0;
            double W = 0.0;
            double SO = 0.0;
            TCONST(ref ER, ref RF, ref SF, ref OR, ref ESQ, ref EPS, ref R, ref A, ref B, ref C, ref U, ref V, ref W, ref SO, ref CM, ref FE, ref FN);
            double NORTH = 0.0;
            double EAST = 0.0;
            double CONV = 0.0;
            double KP = 0.0;
            // Takes DLAT and DLON in radians, with DLON west-positive like CM.
            TMGRID(ref DLAT, ref DLON, ref NORTH, ref EAST, ref CONV, ref KP, ref ER, ref ESQ, ref EPS, ref CM, ref FE, ref FN, ref SF, ref SO, ref R, ref A, ref B, ref C, ref U, ref V, ref W);
            FIND_GZD(HEMI, FLAT, ref GZD);
            USNG_VALUE = "";
            UTM2USNG(ref GZD, ref NORTH, ref EAST, ref IZ, ref DATUM, ref USNG_VALUE);
        }
                            /// <summary>
                            /// Picks the band letter from the signed latitude in 8-degree bands: C
                            /// from -80 up to M just below the equator, and N from the equator up
                            /// to X, which runs to 84. A latitude on a southern boundary goes to
                            /// the more southerly band (-8.0 -&gt; L); one on a northern boundary
                            /// goes to the more northerly band (8.0 -&gt; P). Beyond -80 or 84 it
                            /// sets ERROR and ErrMsg and leaves GZD unchanged.
                            /// </summary>
                            void FIND_GZD(String HEMI, double DLAT, ref String GZD) 
        {
            // At exactly zero the hemisphere letter decides: "S000000.0" gives M, while N gives N.
            if (DLAT == 0.0 && HEMI == "S") 
            {
                GZD = "M";
                return;
            }
            if (DLAT == 0.0)
            {
                GZD = "N";
                return;
            }
            if (DLAT < -80.0)
            {
                ERROR = true;
                ErrMsg = "USNG will not compute south of 80 degrees";
                return;
            }
            else if (DLAT <= -72.0) 
            {
                GZD = "C";
                return;
            }
            else if (DLAT <= -64.0) 
            {
                GZD = "D";
                return;
            }
            else if (DLAT <= -56.0) 
            {
                GZD = "E";
                return;
            }
            else if (DLAT <= -48.0) 
            {
                GZD = "F";
                return;
            }
            else if (DLAT <= -40.0) 
            {
                GZD = "G";
                return;
            }
            else if (DLAT <= -32.0) 
            {
                GZD = "H";
                return;
            }
            else if (DLAT <= -24.0) 
            {
                GZD = "J";
                return;
            }
            else if (DLAT <= -16.0) 
            {
                GZD = "K";
                return;
            }
            else if (DLAT <= -8.0) 
            {
                GZD = "L";
                return;
            }
            else if (DLAT <= -0.0) 
            {
                GZD = "M";
                return;
            }
            if (DLAT > 84.0)
            {
                ERROR = true;
                ErrMsg = "USNG will not compute north of 84 degrees";
                return;
            }
            else if (DLAT >= 72.0) 
            {
                GZD = "X";
                return;
            }
            else if (DLAT >= 64.0) 
            {
                GZD = "W";
                return;
            }
            else if (DLAT >= 56.0) 
            {
                GZD = "V";
                return;
            }
            else if (DLAT >= 48.0) 
            {
                GZD = "U";
                return;
            }
            else if (DLAT >= 40.0) 
            {
                GZD = "T";
                return;
            }
            else if (DLAT >= 32.0) 
            {
                GZD = "S";
                return;
            }
            else if (DLAT >= 24.0) 
            {
                GZD = "R";
                return;
            }
            else if (DLAT >= 16.0) 
            {
                GZD = "Q";
                return;
            }
            else if (DLAT >= 8.0) 
            {
                GZD = "P";
                return;
            }
            else if (DLAT >= 0.0) 
            {
                GZD = "N";
                return;
            } 
            else
                return;
        }


        /// <summary>
        /// Derives the projection constants from the ellipsoid. FLAT here is the polar radius b,
        /// and N is (a - b)/(a + b). A, B and C are the meridian-arc series coefficients that
        /// TMGRID uses. R is a(1 - n)(1 - n²)(1 + 9/4 n² + 225/64 n⁴), and SO is the scaled arc to
        /// the origin latitude OR.
        /// </summary>
        void TCONST(ref double ER, ref double RF, ref double SF, ref double OR, ref double ESQ, ref double EPS, ref double R, ref double A, ref double B, ref double C, ref double U, ref double V, ref double W, ref double SO, ref double CM, ref double FE, ref double FN)
        {
            double FLAT, POLRAD, N;
            F = 1.0 / RF;
            ESQ = F + F - Math.Pow(F, 2);
            EPS = ESQ / (1.0 - ESQ);
            FLAT = (1.0 - F) * ER;
            N = (ER - FLAT) / (ER + FLAT);
            A = -1.5 * N + .5625 * Math.Pow(N, 3);
            B = .9375 * Math.Pow(N, 2) - .46875 * Math.Pow(N, 4);
            C = -.7291666666666666 * Math.Pow(N, 3);
            U = 1.5 * N - .84375 * Math.Pow(N, 3);
            V = 1.3125 * Math.Pow(N, 2) - 1.71875 * Math.Pow(N, 4);
            W = 1.5729166666666667 * Math.Pow(N, 3);
            R = ER * (1.0 - N) * (1.0 - Math.Pow(N, 2)) * (1.0 + 2.25 * Math.Pow(N, 2) + 3.515625 * Math.Pow(N, 4));
            POLRAD = OR + A * Math.Sin(2.0 * OR) + B * Math.Sin(4.0 * OR) + C * Math.Sin(6.0 * OR);
            SO = SF * R * POLRAD;
        }
        /// <summary>
        /// Forward transverse Mercator as series in DELLAM, the longitude offset from the central
        /// meridian scaled by cos(latitude). ETA is the meridian arc from the equator to FI times
        /// the scale factor. NORTH adds the higher terms and subtracts the false northing, and EAST
        /// adds the false easting.
        /// </summary>
        void TMGRID(ref double FI, ref double LAM, ref double NORTH, ref double EAST, ref double CONV, ref double KP, 
            ref double ER, ref double ESQ, ref double EPS, ref double CM, ref double FE, ref double FN, ref double SF, 
            ref double SO, ref double R, ref double A, ref double B, ref double C, ref double U, ref double V, ref double W)
        {
            double POLRAD, SPHI, CPHI, TPHI, ETA, DELLAM, DELSQ, NU2, TPSQ, MMP, MP, PP, QP, RP;
            POLRAD = FI + A * Math.Sin(2.0 * FI) + B * Math.Sin(4.0 * FI) + C * Math.Sin(6.0 * FI);
            ETA = R * POLRAD * SF;
            SPHI = Math.Sin(FI);
            CPHI = Math.Cos(FI);
            TPHI = SPHI / CPHI;
            TPSQ = TPHI * TPHI;
            MMP = EPS * CPHI * CPHI;
            // Longitudes are west-positive, so a point west of the central meridian gives a
            // positive DELLAM, and the negative RP puts its easting below 500,000 m.
            DELLAM = (LAM - CM) * CPHI;
            DELSQ = DELLAM * DELLAM;
            NU2 = SF * ER / Math.Sqrt(1.0 - ESQ * SPHI * SPHI);
            MP = NU2 / 2.0 * TPHI;
            PP = (5.0 - TPSQ + MMP * (9.0 + 4.0 * MMP)) / 12.0;
            QP = (61.0 + TPSQ * (TPSQ - 58.0) + MMP * (270.0 - 330.0 * TPSQ)) / 360.0;
            NORTH = ETA - SO + MP * DELSQ * (1.0 + DELSQ * (PP + QP * DELSQ)) - FN;
            RP = -1.0 * NU2;
            MP = (1.0 - TPSQ + MMP) / 6.0;
            PP = (5.0 + TPSQ * (TPSQ - 18.0) + MMP * (14.0 - 58.0 * TPSQ)) / 120.0;
            QP = (61.0 - 479.0 * TPSQ + 179.0 * TPSQ * TPSQ - Math.Pow(TPSQ, 3)) / 5040.0;
            EAST = FE + RP * DELLAM * (1.0 + DELSQ * (MP + DELSQ * (PP + QP * DELSQ)));
            // In the south FI is the latitude magnitude, so ETA - FN is negative. E.g. an arc of
            // 1,100,000 m gives -8,900,000, which is flipped here to the southern northing
            // 8,900,000.
            if (NORTH < 0.0)
            {
                NORTH = NORTH * -1.0;
            }
            // SPHI, NU2, MP and MMP are reused as scratch to compute CONV and KP.
            SPHI = -1.0 * TPHI;
            NU2 = (1.0 + 3.0 * MMP + 2.0 * MMP * MMP) / 3.0;
            MP = (2.0 - TPSQ) / 15.0;
            CONV = SPHI * DELLAM * (1.0 + DELSQ * (NU2 + MP * DELSQ));
            NU2 = (1.0 + MMP) / 2.0;
            MMP = (5.0 - 4.0 * TPSQ + MMP * (9.0 - 24.0 * TPSQ)) / 12.0;
            KP = SF * (1.0 + NU2 * DELSQ * (1.0 + MMP * DELSQ));
        }

        /*********************************************************/
        /*---      Subroutine UTM2USNG       ---*/
        /*    DESCRIPTION:      CHANGES VALUES FROM THE UNIVERSAL   */
        /*               TRANSVERSE MERCATOR COORDINATE TO    */
        /*               THE U.S. NATIONAL GRID COORDINATE    */
        /*               SYSTEM.  */
        /*********************************************************/
        void UTM2USNG(ref String GZD, ref double NORTH, ref double EAST, ref long IZ, ref String DATUM, ref String USNG_VALUE)
        {
            String GRID_ID;
            long NORTH_1M = 0L;
            long EAST_1M = 0L;
            GRID_ID = "";
            GET_100_LEVEL(ref IZ, ref NORTH, ref EAST, ref GRID_ID, ref NORTH_1M, ref EAST_1M);
            // The zone is right-aligned in two characters, e.g. zone 5 prints as " 5". Next come
            // the band letter and square ID, then the easting and northing, zero-padded to 3, 4 or
            // 5 digits by PCODE.
            if (PCODE == 3) 
            {
                USNG_VALUE = String.Format("{0,2} {1,1} {2,2} {3:000} {4:000} (NAD {5,2})", IZ, GZD, GRID_ID, EAST_1M, NORTH_1M, DATUM);
                return;
            }
            else if (PCODE == 2)
            {
                USNG_VALUE = String.Format("{0,2} {1,1} {2,2} {3:0000} {4:0000} (NAD {5,2})", IZ, GZD, GRID_ID, EAST_1M, NORTH_1M, DATUM);
                return;
            }
            else
            {
                USNG_VALUE = String.Format("{0,2} {1,1} {2,2} {3:00000} {4:00000} (NAD {5,2})", IZ, GZD, GRID_ID, EAST_1M, NORTH_1M, DATUM);
            }
            return;
        }

        /// <summary>
        /// Splits the rounded northing and easting into whole 100 km steps, which pick the square
        /// letters, and the remainder within the square. E.g. northing 4,306,470 is 43 steps with
        /// 6,470 left over, and easting 323,480 is 3 steps with 23,480 left over. In zone 18 (set
        /// 6) that gives column U and row J, so the square is "UJ".
        /// </summary>
        private void GET_100_LEVEL(ref long IZ, ref double NORTH, ref double EAST, ref string GRID_ID, ref long NORTH_1M, ref long EAST_1M)
        {
            double EAST_M;
            double NORTH_M;
            long LETTER_IDX = 0L;
            NORTH_1M = Math.Abs((long)(NORTH + 0.5));
            while (NORTH_1M >= 100000L)
            {
                NORTH_1M -= 100000L;
                LETTER_IDX += 1L;
            }
            // Rows are 1-based and repeat every 20 squares (2,000 km), so 43 + 1 = 44 wraps to row
            // 4.
            LETTER_IDX += 1L;
            while (LETTER_IDX > 20L)
                LETTER_IDX -= 20L;
            long LETTER_JDX = 0L;
            EAST_1M = (long)(EAST + 0.5);
            while (EAST_1M >= 100000L)
            {
                EAST_1M -= 100000L;
                LETTER_JDX += 1L;
            }
            // Columns have no offset: eastings from 100,000 to 199,999 m are column 1, up to
            // column 8 just below 900,000 m.
            while (LETTER_JDX > 8L)
                LETTER_JDX -= 8L;
            long SET = 0L;
            FIND_SET(ref IZ, ref SET);
            // A zone outside 1 to 60 leaves SET at 0, so GRID_ID stays empty.
            if (SET == 1L)
            {
                GRID_ID = SET1[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            else if (SET == 2L)
            {
                GRID_ID = SET2[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            else if (SET == 3L)
            {
                GRID_ID = SET3[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            else if (SET == 4L)
            {
                GRID_ID = SET4[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            else if (SET == 5L)
            {
                GRID_ID = SET5[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            else if (SET == 6L)
            {
                GRID_ID = SET6[LETTER_IDX - 1L, LETTER_JDX - 1L];
            }
            // Truncating division drops the digits not reported, e.g. 23,480 at PCODE 2 becomes
            // 2,348.
            if (PCODE == 1)
            {
                NORTH_M = NORTH_1M;
            }
            else if (PCODE == 2)
            {
                NORTH_M = NORTH_1M / 10L;
            }
            else
            {
                NORTH_M = NORTH_1M / 100L;
            }
            NORTH_1M = (long)NORTH_M;
            if (PCODE == 1)
            {
                EAST_M = EAST_1M;
            }
            else if (PCODE == 2)
            {
                EAST_M = EAST_1M / 10L;
            }
            else
            {
                EAST_M = EAST_1M / 100L;
            }
            EAST_1M = (long)EAST_M;
        }

        private void FILL_SET1()
        {
            SET1 = new String[20, 8];
            String[] E = new String[8] { "A", "B", "C", "D", "E", "F", "G", "H" };
            String[] N = new String[20] { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET1[X, Y] = E[Y] + N[X];
                }
            }
        }
        private void FILL_SET2()
        {
            SET2 = new String[20, 8];
            String[] E = new String[8] { "J", "K", "L", "M", "N", "P", "Q", "R" };
            String[] N = new String[20] { "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "A", "B", "C", "D", "E" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET2[X, Y] = E[Y] + N[X];
                }
            }
        }
        private void FILL_SET3()
        {
            SET3 = new String[20, 8];
            String[] E = new String[8] { "S", "T", "U", "V", "W", "X", "Y", "Z" };
            String[] N = new String[20] { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET3[X, Y] = E[Y] + N[X];
                }
            }
        }
        private void FILL_SET4()
        {
            SET4 = new String[20, 8];
            String[] E = new String[8] { "A", "B", "C", "D", "E", "F", "G", "H" };
            String[] N = new String[20] { "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "A", "B", "C", "D", "E" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET4[X, Y] = E[Y] + N[X];
                }
            }
        }
        private void FILL_SET5()
        {
            SET5 = new String[20, 8];
            String[] E = new String[8] { "J", "K", "L", "M", "N", "P", "Q", "R" };
            String[] N = new String[20] { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET5[X, Y] = E[Y] + N[X];
                }
            }
        }
        private void FILL_SET6()
        {
            SET6 = new String[20, 8];
            String[] E = new String[8] { "S", "T", "U", "V", "W", "X", "Y", "Z" };
            String[] N = new String[20] { "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "A", "B", "C", "D", "E" };
            for (int X = 0; X < 20; X++)
            {
                for (int Y = 0; Y < 8; Y++)
                {
                    SET6[X, Y] = E[Y] + N[X];
                }
            }
        }

        /// <summary>
        /// The set is the zone modulo 6, with a remainder of 0 mapped to 6: zone 18 -&gt; set 6 and
        /// zone 31 -&gt; set 1. Zones outside 1 to 60 leave SET unchanged.
        /// </summary>
        private void FIND_SET(ref long IZ, ref long SET)
        {
            if (IZ == 1L || IZ == 7L || IZ == 13L || IZ == 19L || IZ == 25L || IZ == 31L || IZ == 37L || IZ == 43L || IZ == 49L || IZ == 55L)
            {
                SET = 1L;
                return;
            }
            if (IZ == 2L || IZ == 8L || IZ == 14L || IZ == 20L || IZ == 26L || IZ == 32L || IZ == 38L || IZ == 44L || IZ == 50L || IZ == 56L)
            {
                SET = 2L;
                return;
            }
            if (IZ == 3L || IZ == 9L || IZ == 15L || IZ == 21L || IZ == 27L || IZ == 33L || IZ == 39L || IZ == 45L || IZ == 51L || IZ == 57L)
            {
                SET = 3L;
                return;
            }
            if (IZ == 4L || IZ == 10L || IZ == 16L || IZ == 22L || IZ == 28L || IZ == 34L || IZ == 40L || IZ == 46L || IZ == 52L || IZ == 58L)
            {
                SET = 4L;
                return;
            }
            if (IZ == 5L || IZ == 11L || IZ == 17L || IZ == 23L || IZ == 29L || IZ == 35L || IZ == 41L || IZ == 47L || IZ == 53L || IZ == 59L)
            {
                SET = 5L;
                return;
            }
            if (IZ == 6L || IZ == 12L || IZ == 18L || IZ == 24L || IZ == 30L || IZ == 36L || IZ == 42L || IZ == 48L || IZ == 54L || IZ == 60L)
            {
                SET = 6L;
                return;
            }
        }

    }
}
