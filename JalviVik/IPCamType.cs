/*
 * Builds a camera connection URL and a semicolon-separated moniker string from camera settings,
 * and parses such a moniker back into those settings. CamType 1–14 selects a brand table of JPEG
 * and MJPEG path templates, and CamType 0 means a custom URL that is used whole. BuildURL splits
 * camURL into scheme, address and port with ParseURL, then appends the path that GetUri picks from
 * the brand table at camUriIndex. ProcessCam stores BuildMoniker's url;user;pass;flag string, and
 * ParseMoniker splits it back, so CamType must be set before ParseMoniker runs. The useMJPG flag
 * is shared state: BuildURL overwrites it, and GetUri and GetMaxNumURLS read it to choose a path
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace JalviVik
{
	public class IPCamType
	{
		/*
		 * Camera "config" dictionaries. Set data here! 
		 * Note: uri's should just be the part after the IP address and port. (i.e. /mjpg/video.mjpg, /axis-cgi/jpg/image.cgi?camera=1&resolution=320x240) 
		 */
		private static Dictionary<String,Object> AXIS = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/axis-cgi/jpg/image.cgi?camera={0}"}},
			{"mjpg_urls", new String[] {"/axis-cgi/mjpg/video.cgi?fps=5&camera={0}"}}
		};

		private static Dictionary<String,Object> SONY = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 1},
			{"num_mjpg_url", 1},
			{"jpeg_urls", new String[] {"/oneshotimage.jpg", "/jpeg/imagesize.jpg"}},
			{"mjpg_urls", new String[] {"/mjpeg?speed=1", "/image?speed=1"}}
		};

		private static Dictionary<String,Object> CANON = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 1},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/-wvhttp-01-/GetStillImage?{0}","/-wvhttp-01-/image.cgi?v=jpg&{0}"}},
			{"mjpg_urls", new String[] {"/-wvhttp-01-/getoneshot?frame_count=no_limit&{0}"}}
		};

		/// <summary>
		/// The third MJPEG path has no placeholder, so the resolution argument that GetUri passes
		/// for this brand has no effect on it.
		/// </summary>
		private static Dictionary<String,Object> PAN = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 2},
			{"jpeg_urls", new String[] {"/snapshotJPEG?Mode=Refresh&{0}&Quality=Motion"}},
			{"mjpg_urls", new String[] {"/nphMotionJpeg?{0}&Quality=Standard",
										"/cgi-bin/nphContinuousServerPush?{0}&Quality=Standard",
										"/snapshotJPEG?Mode=Motion&Interval=1"}}
		};

		/// <summary>
		/// GetUri formats only index 1 for this brand, passing camNumber and size "2". The JPEG
		/// path at index 1 has no placeholders, so formatting returns it unchanged.
		/// </summary>
		private static Dictionary<String,Object> VIVO = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 2},
			{"num_mjpg_url", 1},
			{"jpeg_urls", new String[] {"/cgi-bin/viewer/video.jpg",
										"/cgi-bin/video.jpg",
										"/cgi-bin/video{0}.jpg?quality=4&size={1}"}},
			{"mjpg_urls", new String[] {"/video.mjpg",
										"/cgi-bin/video.jpg?cam={0}&quality=4&size={1}"}}
		};

		private static Dictionary<String,Object> DLINK = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 4},
			{"num_mjpg_url", 2},
			{"jpeg_urls", new String[] {"/cgi-bin/video.jpg?{0}","/image/jpeg.cgi","/cgi-bin/viewer/video.jpg","/image.jpg","/_gCVimage.jpg"}},
			{"mjpg_urls", new String[] {"/video/mjpg.cgi","/video.cgi","/mjpeg.cgi"}}
		};

		private static Dictionary<String,Object> MOBOT = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 1},
			{"num_mjpg_url", 1},
			{"jpeg_urls", new String[] {"/record/current.jpg","/cgi-bin/image.jpg"}},
			{"mjpg_urls", new String[] {"/cgi-bin/faststream.jpg","/control/faststream.jpg?stream=full&fps=1"}}
		};

		private static Dictionary<String,Object> LINK = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 1},
			{"jpeg_urls", new String[] {"/img/snapshot.cgi?size=2"}},
			{"mjpg_urls", new String[] {"/img/mjpeg.jpg","/img/video.mjpeg"}}
		};

		private static Dictionary<String,Object> YCAM = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 1},
			{"jpeg_urls", new String[] {"/snapshot1.jpg"}},
			{"mjpg_urls", new String[] {"/stream.jpg","/stream1.jpg"}}
		};

		private static Dictionary<String,Object> EVO = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/webcam.jpg"}},
			{"mjpg_urls", new String[] {"/video.cgi"}}
		};

		private static Dictionary<String,Object> XP = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/cam_{0}.jpg"}},
			{"mjpg_urls", new String[] {"/cam_{0}.cgi"}}
		};

		private static Dictionary<String,Object> FOSCAM = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/snapshot.cgi"}},
			{"mjpg_urls", new String[] {"/videostream.cgi"}}
		};

		private static Dictionary<String,Object> SAMSUNG = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/cgi-bin/video.cgi?msubmenu=jpg"}},
			{"mjpg_urls", new String[] {"/cgi-bin/video.cgi?msubmenu=mjpg"}}
		};

		private static Dictionary<String,Object> ENCORE = new Dictionary<String,Object>()
		{
			{"num_jpeg_url", 0},
			{"num_mjpg_url", 0},
			{"jpeg_urls", new String[] {"/cgi/mjpeg/mjpeg.cgi"}},
			{"mjpg_urls", new String[] {"/cgi/mjpeg/mjpeg.cgi"}}
		};
		

		/// <summary>
		/// ParseURL strips these prefixes by their lengths, 7 and 8 characters.
		/// </summary>
		private static String HTTP = "http://";
		private static String HTTPS = "https://";

		private int camTypeIndex;
		private int camUriIndex;
		private String camNumber;
		private String camName;
		private String camURL;
		private String camUser;
		private String camPass;
		private String camAddress;
		/// <summary>
		/// Holds the port with its leading colon, for example ":8080", so BuildURL can append it
		/// directly after the address.
		/// </summary>
		private String camPort;
		private String camMoniker;
		private bool useSSL;
		/// <summary>
		/// Chooses between the MJPEG and JPEG path lists; BuildURL resets it on every call.
		/// </summary>
		private bool useMJPG;

		/// <summary>
		/// camTypeIndex stays 0, so a new instance is a custom-URL camera until CamType is set.
		/// </summary>
		public IPCamType()
		{
			camUriIndex = 0;
			camNumber = "1";
			useMJPG = true;
		}

		#region Properties
		public String CamAddress
		{
			get { return camAddress; }
			set { camAddress = value;}
		}
		public String CamMoniker
		{
			get { return camMoniker; }
			set { camMoniker = value; }
		}
		public String CamName
		{
			get { return camName;}
			set { camName = value;}
		}
		public String CamNumber
		{
			get { return camNumber; }
			set { camNumber = value; }
		}

		public String CamPass
		{
			get { return camPass; }
			set { camPass = value; }
		}

		public String CamPort
		{
			get { return camPort; }
			set { camPort = value; }
		}

		public int CamType
		{
			get { return camTypeIndex; }
			set { camTypeIndex = value;}
		}
		public String CamURL
		{
			get { return camURL; }
			set { camURL = value; }
		}
		public int CamURIIndex
		{
			get { return camUriIndex; }
			set { camUriIndex = value; }
		}
		public String CamUser
		{
			get { return camUser; }
			set { camUser = value; }
		}
		#endregion

		/// <summary>
		/// Produces the url;user;pass;flag layout that ParseMoniker splits. BuildURL runs first
		/// because it sets useMJPG, so the flag is "1" for every brand type and "0" for a custom
		/// URL. A null user or password appends nothing.
		/// </summary>
		private String BuildMoniker()
		{
			System.Text.StringBuilder tempMoniker = new System.Text.StringBuilder ();
			
			tempMoniker .Append (BuildURL ());
			tempMoniker .Append (';');
			tempMoniker .Append (camUser);
			tempMoniker .Append (';');
			tempMoniker .Append (camPass);
			tempMoniker .Append (';');
			if (useMJPG) {
				tempMoniker.Append ("1");
			} else {
				tempMoniker.Append ("0");
			}

			return tempMoniker .ToString ();
		}

		public String BuildURL()
		{
			System.Text.StringBuilder tempURL = new System.Text.StringBuilder();
			if (camTypeIndex == 0)
			{
				//custom
				useMJPG = false;
				tempURL.Append(camURL);
			}
			else
			{
				useMJPG = true;
				//construct from given parameters
				ParseURL ();
				if (useSSL)
				{
					tempURL.Append(HTTPS);
				}
				else
				{
					tempURL.Append(HTTP);
				}
				tempURL.Append(camAddress);
				tempURL.Append (camPort);
				tempURL.Append(GetUri());
			}
			
			String temp = tempURL.ToString();
			tempURL = null;
			// Writes the finished URL to any attached trace listeners.
			Trace.WriteLine(temp);
			
			return temp;
		}

		/// <summary>
		/// Returns a new dictionary on each call, so adding or removing keys leaves the static
		/// table as it is; the path arrays inside are the same objects. Any index outside 1–14,
		/// including 0 for custom, gives null.
		/// </summary>
		public Dictionary<String,Object> GetCamDictionary(int index)
		{
			Dictionary<String,Object> camDic = null;
			switch(index)
			{
				case 1:
					camDic = new Dictionary<String,Object>(AXIS);
					break;
				case 2:
					camDic = new Dictionary<String,Object>(SONY);
					break;
				case 3:
					camDic = new Dictionary<String,Object>(CANON);
					break;
				case 4:
					camDic = new Dictionary<String,Object>(PAN);
					break;
				case 5:
					camDic = new Dictionary<String,Object>(VIVO);
					break;
				case 6:
					camDic = new Dictionary<String,Object>(DLINK);
					break;
				case 7:
					camDic = new Dictionary<String,Object>(MOBOT);
					break;
				case 8:
					camDic = new Dictionary<String,Object>(LINK);
					break;
				case 9:
					camDic = new Dictionary<String,Object>(YCAM);
					break;
				case 10:
					camDic = new Dictionary<String,Object>(EVO);
					break;
				case 11:
					camDic = new Dictionary<String,Object>(XP);
					break;
				case 12:
					camDic = new Dictionary<String,Object>(FOSCAM);
					break;
				case 13:
					camDic = new Dictionary<String,Object>(SAMSUNG);
					break;
				case 14:
					camDic = new Dictionary<String,Object>(ENCORE);
					break;
				default:
					camDic = null;
					break;
			}
			return camDic;
		}

		//Gets the number of URL indices to iterate over for a given camera
		public int GetMaxNumURLS()
		{
			Dictionary<String,Object> dictionary = GetCamDictionary(camTypeIndex);
			int numURLS = 1;
			if(useMJPG)
				numURLS = (int) dictionary["num_mjpg_url"];
			else 
				numURLS = (int) dictionary["num_jpeg_url"];
			return numURLS;
		}

		//Gets the URI for passed camera URL type (JPEG or MJPG) and URL index (CamURLIndex)
		public String GetUri()
		{
			Dictionary<String,Object> dictionary = GetCamDictionary(camTypeIndex);
			String[] curUriArray = null;
			if(useMJPG)
				curUriArray = (String[]) dictionary["mjpg_urls"];
			else 
				curUriArray = (String[]) dictionary["jpeg_urls"];

			
			String tempUri = null;
			switch (camTypeIndex)
			{
				case 1:
					tempUri = String.Format(curUriArray[camUriIndex],camNumber);
					break;
				case 3:
					// Example: CANON JPEG index 0 gives
					// "/-wvhttp-01-/GetStillImage?image_size=320x240".
					tempUri = String.Format(curUriArray[camUriIndex],"image_size=320x240");
					break;
				case 4:
					tempUri = String.Format(curUriArray[camUriIndex], "Resolution=320x240");
					break;
				case 5:
					if(camUriIndex == 1)
						tempUri = String.Format(curUriArray[camUriIndex], camNumber ,"2");
					else
						tempUri = curUriArray[camUriIndex];
					break;
				case 11:
					tempUri = String.Format(curUriArray[camUriIndex], camNumber);
					break;
				default:
					tempUri = curUriArray[camUriIndex];
					break;
			}
			
			return tempUri;
		}

		/// <summary>
		/// Needs at least four ';'-separated fields, else the indexing throws
		/// IndexOutOfRangeException. The fields are positional, so a ';' inside the user or
		/// password shifts every later field. CamType must be set first, since it decides whether
		/// camURL is trimmed.
		/// </summary>
		public void ParseMoniker()
		{
			/**
			 * Url pattern is; http://address:port/remainder_of_url...
			 *                      ^_address_|:|port|remainder_of_url...
			 */
			char[] del = new char[]{';'};
			String[] tempArray = camMoniker.Split(del);
			
			camUser = tempArray[1];
			camPass = tempArray[2];
			// Any flag other than exactly "1" selects the JPEG paths.
			if (tempArray[3].Equals("1")) {
				useMJPG = true;
			} else {
				useMJPG = false;
			}
			
			// After parsing, a brand camera's camURL keeps only the scheme, address and port,
			// because BuildURL rebuilds the path from the brand table and camUriIndex. A custom
			// URL (CamType 0) is kept whole, since BuildURL returns it as it is.
			camURL = tempArray[0];
			ParseURL ();
			if (camTypeIndex == 0)
				return;
			System.Text.StringBuilder tempURL = new System.Text.StringBuilder();
			if (useSSL)
				tempURL.Append (HTTPS);
			else
				tempURL.Append (HTTP);
			tempURL.Append (camAddress);
			tempURL.Append (camPort);
			camURL = tempURL.ToString();
		}

		/// <summary>
		/// Detects the scheme with Contains rather than a prefix test. With neither scheme present,
		/// useSSL keeps its earlier value and the whole string is parsed as the address. Does
		/// nothing when camURL is null.
		/// </summary>
		private void ParseURL()
		{
			if (camURL != null)
			{
				int sIndex = 0, slashIndex = 0;
				String sub = null;
				if (camURL.Contains("http://"))
				{
					sub = camURL.Substring(7);
					useSSL = false;
				}
				if (camURL.Contains("https://"))
				{
					sub = camURL.Substring(8);
					useSSL = true;
				}
				if (sub == null)
				{
					sub = camURL;
				}
					
				// A port is a colon before the first slash; one in the path or query is not.
				sIndex = sub.IndexOf(':');
				slashIndex = sub.IndexOf('/');
				// Example: "host:8080/video" gives address "host" and port ":8080". In "host/a:b"
				// the colon comes after the slash, so the address is "host" and the port falls to
				// the scheme default.
				if (sIndex != -1 && (slashIndex == -1 || sIndex < slashIndex))
				{
					camAddress = sub.Substring(0, sIndex);
					if(slashIndex == -1)
						camPort = sub.Substring(sIndex);
					else
						camPort = sub.Substring(sIndex, slashIndex - sIndex);
				}
				else
				{
					if (slashIndex == -1)
						camAddress = sub;
					else
						camAddress = sub.Substring(0, slashIndex);
					// With no explicit port, the scheme's default is stored.
					camPort = useSSL ? ":443" : ":80";
				}
			}
		}
		
		/// <summary>
		/// Call this after the settings are filled in. Through BuildURL it also runs ParseURL, so
		/// for brand types camAddress, camPort and useSSL are refreshed from camURL.
		/// </summary>
		public void ProcessCam()
		{
			camMoniker = BuildMoniker ();
		}
	}
}
