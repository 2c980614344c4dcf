/*
 * Sends the files listed in a DataSet table to an upload web service in fixed-size chunks, showing
 * progress in the form and in a tray icon. LoadData must come first: it stores the table, the
 * transfer id and the quality mode. StartUpload captures the form thread's SynchronizationContext
 * and starts ThreadUpload on a new thread. For each row, ThreadUpload builds a preview and
 * prepares a file to send: a packed .ndwb for .ndw input, or whatever QualityOptimize returns. It
 * then sends that file chunk by chunk and deletes its temporary files, and after the last row it
 * asks the service to complete the transfer and shows the order number. The worker changes
 * controls only through OnForm, and the volatile bIsDisposeOK flag, shared by both threads,
 * decides whether closing really disposes the form and tells the worker to stop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace calvato
{
	public class formUpload : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bytes per AsyncUpload call: a 120000-byte file goes out at offsets 0, 50000 and 100000
		/// with 50000, 50000 and 20000 bytes.
		/// </summary>
		const int SEND_BUFFER_LENGTH	= 50000;
		/// <summary>
		/// Target resolution in CalculateResizeFactor: centimetres / 2.54 * 300 gives the pixel
		/// count wanted for that side.
		/// </summary>
		const float DPI_RESIZE			= 300;
		/// <summary>
		/// Lower bound on the JPEG quality that JpegQualityFactor returns, so the computed quality
		/// is never below 70.
		/// </summary>
		const long MAX_COMPRESSION		= 70;
		const float MIN_DPI				= 300;
		const long MIN_SIZE				= 140 * 1024;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pbCurrent;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pbAll;
		private System.Data.DataSet dsUpload;
		private System.Data.DataTable dtUpload;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel lblFileName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel lblFileSizeKB;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Transfer id passed with every chunk and to UploadComplete at the end.
		/// </summary>
		private string sUploadId;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private System.Windows.Forms.NotifyIcon notifyIconUpload;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private int iFileCount;
		private int iFileTotal;
		private string sNotifyDone;
		private string sNotifyOpen;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Written on the form thread by RequestCancel and read by the worker after each chunk,
		/// hence volatile; while false, Closing and Dispose only hide the form.
		/// </summary>
		private volatile bool bIsDisposeOK = false;
		private System.Threading.SynchronizationContext uiContext;
		/// <summary>
		/// Selects the branch in QualityOptimize: 0 resamples and re-encodes, 1 only re-encodes, 2
		/// sends the original; LoadData overwrites this default.
		/// </summary>
		private int iQualityFactor = 2;
		public formUpload()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Methode LoadData
		/// </summary>
		/// <param name="UploadFiles">UploadFiles Datensatz</param>
		/// <param name="UploadId">Kennung der Übertragung beim Upload-Dienst</param>
		/// <remarks>
		/// - Datensätze zuweisen
		/// - Upload-Kennung zuweisen
		/// </remarks>
		public void LoadData(System.Data.DataSet UploadFiles,string UploadId, int ImageQuality)
		{
			// The DataSet is kept by reference, and ThreadUpload writes TempFileName,
			// UploadFileName and Done back into its rows.
			dsUpload = UploadFiles;
			sUploadId = UploadId;
			iQualityFactor = ImageQuality;
		}
		/// <summary>
		/// Methode StartUpload
		/// <remarks>
		/// - Thread starten
		/// </remarks>
		/// </summary>
		public void StartUpload()
		{
			// Taken on the thread that shows the form; the upload thread hands its changes of the
			// controls to it.
			uiContext=System.Threading.SynchronizationContext.Current;
			// A new Thread is a foreground thread by default, so the process stays alive until
			// ThreadUpload returns.
			System.Threading.Thread tUpload=new System.Threading.Thread(new System.Threading.ThreadStart(ThreadUpload));
			tUpload.Start();
		}
		/// <summary>
		/// Runs a change of the controls on the form's thread and waits for it. A form already
		/// disposed by a cancel is left alone.
		/// </summary>
		private void OnForm(System.Threading.SendOrPostCallback Change)
		{
			// Send is synchronous, so the worker waits until the change has run; this is why
			// delegates that read worker locals such as iBytesSend see their current value.
			uiContext.Send(delegate(object State)
			{
				// After RequestCancel has disposed the form, changes the worker still sends are
				// dropped here instead of touching disposed controls.
				if(!this.IsDisposed)
				{
					Change(State);
				}
			},null);
		}
		/// <summary>
		/// Methode GetEncoderInfo
		/// <remarks>
		/// - holt Encoderinfo für Bildkonvertierung
		/// </remarks>
		/// </summary>
		/// <param name="mimeType">MIMEType</param>
		/// <returns>System.Drawing.Imaging.ImageCodecInfo mit angegebenem MIMEType</returns>
		private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			// Linear search for an exact MIME match; returns null when no installed encoder has
			// that type.
			System.Drawing.Imaging.ImageCodecInfo[] Encoders=System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for(int j=0;j<Encoders.Length;j++)
				if(Encoders[j].MimeType==mimeType)return Encoders[j];
			return null;
		}
		/// <summary>
		/// Methode CalculateResizeFactor
		/// <remarks>
		/// - Berechnet den Resample-Faktor
		/// </remarks>
		/// </summary>
		/// <param name="WidthInCM">Breite der Datei in cm</param>
		/// <param name="HeightInCM">Höhe der Datei in cm</param>
		/// <param name="fWidth">Breite in px</param>
		/// <param name="fHeight">Höhe in px</param>
		private float CalculateResizeFactor(float WidthInCM,float HeightInCM,float fWidth,float fHeight)
		{

			// Each branch picks which document side is paired with which image side by comparing
			// aspect ratios, and scales so that side reaches 300 dpi. Example: a 20 x 10 cm
			// document and a 4000 x 3000 px image give 2 > 1.333, so the factor is 20 / 2.54 * 300
			// / 4000 = 0.59, resampling to 2362 x 1772.
			float ResizeFactor=1;
			// A square document (ratio exactly 1) takes the else branch.
			if(WidthInCM/HeightInCM>1)
			{
				if(fWidth/fHeight>1)
				{
					if(WidthInCM/HeightInCM>fWidth/fHeight)
					{
						ResizeFactor=WidthInCM/2.54f*DPI_RESIZE/fWidth;
					}else
					{
						ResizeFactor=HeightInCM/2.54f*DPI_RESIZE/fHeight;
					}
				}else
				{
					// A portrait image on a landscape document is compared by its inverted ratio,
					// pairing document width with image height as if the image were turned.
					if(WidthInCM/HeightInCM>fHeight/fWidth)
					{
						ResizeFactor=WidthInCM/2.54f*DPI_RESIZE/fHeight;
					}else
					{
						ResizeFactor=HeightInCM/2.54f*DPI_RESIZE/fWidth;
					}		
				}
			}else
			{
				if(fWidth/fHeight>1)
				{
					if(HeightInCM/WidthInCM>fWidth/fHeight)
					{
						ResizeFactor=HeightInCM/2.54f*DPI_RESIZE/fWidth;
					}else
					{
						ResizeFactor=WidthInCM/2.54f*DPI_RESIZE/fHeight;
					}
				}else
				{
					if(HeightInCM/WidthInCM>fHeight/fWidth)
					{
						ResizeFactor=HeightInCM/2.54f*DPI_RESIZE/fHeight;
					}else
					{
						ResizeFactor=WidthInCM/2.54f*DPI_RESIZE/fWidth;
					}		
				}

			}
			// A factor of 1 or more means the image has no more pixels than 300 dpi needs;
			// QualityOptimize resamples only below 1.
			return ResizeFactor;
		}
		/// <summary>
		/// Methode QualityOptimize
		/// <remarks>
		/// - Nimmt ein Bild mit Zielpfad entgegen
		/// - Lädt das Bild, skaliert es und setzt die JPEG-Qualität
		/// - Speichert es ins Temp-Verzeichnis des Benutzers und gibt den neuen Pfad zurück.
		/// </remarks>
		/// </summary>
		/// <param name="FullPath">FullPath des Bildes</param>
		/// <param name="WidthInCM">Breite des Dokuments in cm</param>
		/// <param name="HeightInCM">Höhe des Dokuments in cm</param>
		private string QualityOptimize(int QualityFactor,string FullPath,float WidthInCM,float HeightInCM)
		{
			float ResizeFactor=0;
			int iWidth,iHeight;
			// GetTempFileName already creates an empty .tmp file; that ending is what ThreadUpload
			// later checks to rename the upload to .jpg and to delete the file.
			string sNewName=System.IO.Path.GetTempFileName();
			/* 
			 * Qualität bestimmen
			 */
			System.IO.FileInfo imgFile=new System.IO.FileInfo(FullPath);
			// Image.FromFile keeps the source file open until the Dispose after the switch.
			Image imgSource=Image.FromFile(FullPath);
			System.Drawing.Imaging.EncoderParameter qualityParam = 
				new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality,JpegQualityFactor(imgSource.PhysicalDimension,imgFile.Length));
			System.Drawing.Imaging.ImageCodecInfo imageCodecInfo=GetEncoderInfo("image/jpeg");
			System.Drawing.Imaging.EncoderParameters encoderParams=new System.Drawing.Imaging.EncoderParameters(1);
			encoderParams.Param[0]=qualityParam;  
			switch(QualityFactor)
			{
				case 0:
					ResizeFactor=CalculateResizeFactor(WidthInCM,HeightInCM,
						imgSource.PhysicalDimension.Width,imgSource.PhysicalDimension.Height);
					// Only downscaling happens; a factor of 1 or more keeps the pixel size.
					if(ResizeFactor<1)
					{
						iWidth=System.Convert.ToInt32(ResizeFactor*imgSource.PhysicalDimension.Width);
						iHeight=System.Convert.ToInt32(ResizeFactor*imgSource.PhysicalDimension.Height);
						Bitmap imgResampled=new Bitmap(iWidth,iHeight);
						Graphics graphSampled=Graphics.FromImage(imgResampled);
						graphSampled.DrawImage(imgSource,
							new Rectangle(0,0,iWidth,iHeight),
							0,0,(int)imgSource.PhysicalDimension.Width,(int)imgSource.PhysicalDimension.Height,
							GraphicsUnit.Pixel);
						// From here imgSource is the resampled bitmap, and that is what the
						// Dispose below releases.
						imgSource=imgResampled;			
					}
					else if(!FullPath.ToLower().EndsWith(".jpg"))
					{
						// The extension test ignores case but matches only ".jpg", so a ".jpeg"
						// file is also redrawn.
						imgSource=getJPEG(imgSource);
					}
					// The output is written as JPEG with the computed quality, whatever the source
					// format was.
					imgSource.Save(sNewName,imageCodecInfo, encoderParams);
					break;
				case 1:
					/*
				2. Bilder ohne Skalierung:
					*/
					if(!FullPath.ToLower().EndsWith(".jpg"))
					{
						imgSource=getJPEG(imgSource);
					}
					imgSource.Save(sNewName,imageCodecInfo, encoderParams);
					break;

				case 2:
					/* Keine Änderung am Bild vornehmen - Originalbild wird gesendet.
					 */
					sNewName=FullPath;
					// Mode 2 returns the original path, so the size check below compares the file
					// with itself and keeps it.
					break;

			}
			imgSource.Dispose();
			System.IO.FileInfo fOriginal=new System.IO.FileInfo(FullPath);
			System.IO.FileInfo fTemp=new System.IO.FileInfo(sNewName);
			// The smaller file wins: with an 800 KB original and a 900 KB re-encode, the original
			// path is returned and sent.
			if(fOriginal.Length < fTemp.Length)
			{
				//Original was smaller
				sNewName=FullPath;
			}
			return sNewName;
		}
		/// <summary>
		/// Methode getJPEG
		/// <remarks>
		/// - Nimmt ein System.Drawing.Image-objekt entgegen
		/// - und wandelt es in eine Bitmap um
		/// </remarks>
		/// </summary>
		/// <param name="m_Image">vorliegendes Bild</param>
		private Image getJPEG(Image m_Image)
		{
			// Copies the pixels into a new 32-bit ARGB Bitmap of the same size; the image passed
			// in is not disposed here.
			Bitmap jpgImage=new Bitmap(m_Image.Width,m_Image.Height);
			Graphics graphJpg=Graphics.FromImage(jpgImage);
			graphJpg.DrawImage(m_Image,
				new Rectangle(0,0,m_Image.Width,m_Image.Height),
				0,0,(int)m_Image.PhysicalDimension.Width,(int)m_Image.PhysicalDimension.Height,
				GraphicsUnit.Pixel);	
			return jpgImage;
		}
		/// <summary>
		/// Methode getNdwPreview
		/// <remarks>
		/// - Holt die Vorschau aus einer .ndw Datei
		/// - Gibt die Vorschau (thumbnail) als System.Drawing.Image zurück
		/// </remarks>
		/// </summary>
		/// <param name="FullPath">Pfad zur Ausgangsdatei</param>
		private Image getNdwPreview(string FullPath)
		{
			Image imgPage=null;
			System.Data.DataSet dsPreview=new System.Data.DataSet();
			// Reads the .ndw file as an XML DataSet; it must contain a Worksheet table with
			// ThumbnailImage and PageNumber columns.
			dsPreview.ReadXml(FullPath);
			// Keeps only rows that carry thumbnail text and sorts them by PageNumber, so the
			// lowest-numbered page with a thumbnail supplies the preview.
			System.Data.DataRow[] drPages=dsPreview.Tables["Worksheet"].Select("ThumbnailImage>''","PageNumber");
			if(drPages.Length>0)
			{
				// Returns null when no page has a thumbnail, which leaves the preview box empty.
				imgPage=ImageTools.ImageReader.GetImage(drPages[0]["ThumbnailImage"].ToString());
			}
			return imgPage;
		}

		/// <summary>
		/// Methode PackAndGo
		/// <remarks>
		/// - Packt eine .ndw-Datei und sichert sie im Temp-Verzeichnis
		/// - Gibt den Pfad zur neuen .ndwb-Datei zurück
		/// </remarks>
		/// </summary>
		/// <param name="FullPath">Pfad zur Ausgangsdatei</param>
		private string PackAndGo(string FullPath)
		{
			// The ".ndwb" ending makes ThreadUpload delete the packed file after sending.
			return ImageTools.ImageToXmlPacker.PackNDW(FullPath,System.IO.Path.GetTempFileName()+ ".ndwb");
		}

		/// <summary>
		/// Thread ThreadUpload
		/// <remarks>
		/// - Datensatz ansteuer
		/// - für jedes Element upload starten
		/// </remarks>
		/// </summary>
		public void ThreadUpload()
		{
			bool bUploadOk=false;
			// Expects a table named Upload with the columns FullPath, WidthInCM, HeightInCM,
			// UploadFileName, TempFileName and Done.
			dtUpload=dsUpload.Tables["Upload"];
			
			iFileCount=dtUpload.Rows.Count;
			iFileTotal=iFileCount;
			OnForm(delegate
			{
				pbAll.Maximum=dtUpload.Rows.Count;
				pbAll.Value=0;
			});
			// One service proxy serves every chunk of every file and the final UploadComplete
			// call.
			calvato.wsUpload.communication wsCommunication=new calvato.wsUpload.communication();
			foreach(System.Data.DataRow drUpload in dtUpload.Rows)
			{
				/* 
				 * Vorschaugröße aktualisieren 
				 */
				int iWidth=pictureBox1.Width;
				int iHeight=pictureBox1.Height;

				string sFullPath=drUpload["FullPath"].ToString();
				OnForm(delegate{ pictureBox1.Image=null; });
				int iBytesSend=0;
				/*
				 * Vorschau holen 
				 */
				string sTempFile="";

				bUploadOk=false;
				// If the file cannot be found, the user can choose Retry. The file is then
				// prepared again and sent again from offset 0.
				while(!bUploadOk)
				{
					try
					{
						// The test is case-sensitive, so a name ending in ".NDW" goes down the
						// image branch.
						if(sFullPath.EndsWith(".ndw"))
						{
							Image imgPreview=getNdwPreview(sFullPath);
							OnForm(delegate{ pictureBox1.Image=imgPreview; });
							sTempFile=PackAndGo(sFullPath);
						}else
						{
							Image imgPreview=getThumbnail(sFullPath,iWidth,iHeight);
							OnForm(delegate{ pictureBox1.Image=imgPreview; });

							/* 
							 * Bild optimieren
							 */
							sTempFile=QualityOptimize(iQualityFactor,drUpload["FullPath"].ToString(),System.Single.Parse(drUpload["WidthInCM"].ToString()),System.Single.Parse(drUpload["HeightInCM"].ToString()));
						}
						// Recorded before sending so the cleanup after the loop knows which file
						// to delete.
						drUpload["TempFileName"]=sTempFile;

						// Only a re-encoded .tmp file gets a .jpg upload name: for "scan.tif" the
						// last extension ".tif" is found and replaced, giving "scan.jpg".
						if(sTempFile.ToLower().EndsWith(".tmp") && !drUpload["UploadFileName"].ToString().ToLower().EndsWith(".jpg"))
						{
							string sUploadFileName=drUpload["UploadFileName"].ToString();
							sUploadFileName=sUploadFileName.Substring(sUploadFileName.LastIndexOf("."),sUploadFileName.Length-sUploadFileName.LastIndexOf("."));
							drUpload["UploadFileName"]=drUpload["UploadFileName"].ToString().Replace(sUploadFileName,".jpg");
						}
						System.IO.FileInfo fUploadFile=new System.IO.FileInfo(drUpload["FullPath"].ToString());
						OnForm(delegate{ lblFileName.Text=fUploadFile.Name; });
						// FileShare.Read lets other readers open the file while it is being sent.
						System.IO.FileStream fstreamSource = new System.IO.FileStream(sTempFile, FileMode.Open, FileAccess.Read, FileShare.Read);
						System.IO.BinaryReader binSource = new BinaryReader( fstreamSource );

						fUploadFile=new System.IO.FileInfo(sTempFile);
						OnForm(delegate
						{
							lblFileSizeKB.Text=System.Convert.ToString(System.Math.Round(fUploadFile.Length/1024d));
							// Convert.ToInt32 throws OverflowException for a file longer than
							// int.MaxValue bytes.
							pbCurrent.Maximum=System.Convert.ToInt32(fUploadFile.Length);
							pbCurrent.Value=0;
						});
						// The loop runs while i <= length, so an empty file makes one zero-byte
						// call at offset 0, and a file of exactly 100000 bytes ends with a
						// zero-byte call at offset 100000.
						for(int i=0;i<=fUploadFile.Length;i+=SEND_BUFFER_LENGTH)
						{
							if(fUploadFile.Length<(i+SEND_BUFFER_LENGTH))
							{
								iBytesSend=System.Convert.ToInt32(fUploadFile.Length-i);
							}else
							{
								iBytesSend=SEND_BUFFER_LENGTH;
							}
							byte[] bBytes=new byte[iBytesSend];
							binSource.Read(bBytes,0,iBytesSend);

							/*
							 * Buffer Senden
							 */
							wsCommunication.AsyncUpload(drUpload["UploadFileName"].ToString(),bBytes,i,fUploadFile.Length,sUploadId);
							// The sum of all chunk sizes equals the file length, so the bar ends
							// at its Maximum.
							OnForm(delegate{ pbCurrent.Value+=iBytesSend; });
							// The cancel button and the tray menu run on the form's thread; the
							// flag check that follows is how a cancel stops the loop.
							Application.DoEvents();

							// A cancel leaves the loop after the current chunk; UploadComplete is
							// not called, and later rows stay not Done.
							if(bIsDisposeOK)
							{
								binSource.Close();
								fstreamSource.Close();
								return;
							}
						}
						bUploadOk=true;
						binSource.Close();
						fstreamSource.Close();

						fUploadFile=null;

					}catch(FileNotFoundException)
					{

						// Shown from the worker thread; Retry leaves bUploadOk false, so the while
						// loop prepares and sends the whole file again.
						if(MessageBox.Show("Die Datei " + drUpload["FullPath"].ToString() + " wurde nicht gefunden." + 
							"Stellen Sie sicher, dass diese Datei existiert und drücken Sie \"Wiederholen\".\n\n" + 
							"Oder brechen Sie den gesamten Bestellvorgang mit \"Abbrechen\" ab.",
							"Datei nicht gefunden!",MessageBoxButtons.RetryCancel,MessageBoxIcon.Warning)==DialogResult.Cancel)
						{
							if(MessageBox.Show("Wollen Sie die Bestellung wirklich abbrechen?",
								"Bestellung abbrechen?",
								MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
							{
								bIsDisposeOK=true;
								OnForm(delegate{ this.Close(); });
								return;
							}else
							{
								// Answering No to the confirmation also repeats the attempt.
								bUploadOk=false;
							}
						}
					}

				}
				drUpload["Done"]=1;
				OnForm(delegate{ pbAll.Value+=1; });
				// Commits the TempFileName, UploadFileName and Done changes of the row.
				dtUpload.AcceptChanges();
				Application.DoEvents();
				OnForm(delegate{ this.Refresh(); });


				// iFileCount starts at the number of files and counts down the files still open,
				// so iFileTotal - iFileCount is the number of files already finished.
				iFileCount-=1;
				// Picks singular or plural wording: with 3 files, after the first one 1 file is
				// done (singular) and 2 are open (plural).
				sNotifyDone=" Dateien übertragen. ";
				sNotifyOpen=" Dateien übrig.";
				if(iFileTotal-iFileCount==1)
				{
					sNotifyDone=" Datei übertragen. ";
				}
				if(iFileCount==1)
				{
					sNotifyOpen=" Datei übrig.";
				}
				// Reaches zero only after the last row.
				if(iFileCount==0)
				{
					OnForm(delegate{ notifyIconUpload.Text="Download abgeschlossen!"; });
				}else
				{
						OnForm(delegate{ notifyIconUpload.Text=System.Convert.ToString(iFileTotal-iFileCount) + sNotifyDone +
							iFileCount.ToString() + sNotifyOpen; });
				}

				/*
				 * Temporäre Dateien löschen
				 */
				if(drUpload["TempFileName"].ToString().ToLower().EndsWith(".tmp") ||
					drUpload["TempFileName"].ToString().ToLower().EndsWith(".ndwb"))
				{
					File.Delete(drUpload["TempFileName"].ToString());
				}
			}

			// Runs after every row has been sent; UploadComplete returns the order number shown to
			// the user, and ShowDialog blocks the worker until the dialog is closed.
			iFormTransmitting iconfirm=new iFormTransmitting();
            iconfirm.Header="Übertragung abgeschlossen";
            iconfirm.DisplayTextHeader="Ihre Bestellung wurde angenommen.";
			iconfirm.HeaderImage=this.pictureBox2.Image;			
			iconfirm.Title="Bestellbestätigung";
			iconfirm.DisplayText="Ihre Auftragsnummer lautet: " + wsCommunication.UploadComplete(sUploadId) +
									"\nBitte notieren Sie sich diese Nummer." +
									 "\n\nHerzlichen Dank für Ihre Bestellung!";

			iconfirm.ShowOKButton();
			iconfirm.ShowDialog();
			// Set before Close so that Closing and Dispose really close and release the form
			// instead of hiding it.
			bIsDisposeOK=true;
			OnForm(delegate{ this.Close(); });
		}




		/// <summary>
		/// Methode getThumbnail
		/// <remarks>
		/// - Lädt ein Bild aus einer Datei als Vorschaubild in der angegebenen Größe
		/// </remarks>
		/// </summary>
		/// <param name="imagePath">Pfad zum Bild</param>
		/// <param name="width">maximale Breite</param>
		/// <param name="height">maximale Höhe</param>
		private Image getThumbnail(string imagePath, int width, int height)
		{
			try
			{
				Image src=Image.FromFile(imagePath);
				// Fits the longer source side to the box and scales the other side: 3000 x 2000 px
				// in the 128 x 104 box gives 128 x 85, and 2000 x 3000 px gives 69 x 104.
				if(src.Width < src.Height)
				{
					width = (int)(src.Width * (100f / src.Height * height )/100);
				}else
				{
					height = (int)(src.Height * (100f / src.Width * width )/100);
				}
				// GetThumbnailImage requires this callback; ThumbnailCallback returns false, so
				// creation is never aborted.
				Image.GetThumbnailImageAbort myCallback=new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
				Image imgThumbnail=src.GetThumbnailImage(width,height,myCallback,IntPtr.Zero);
				src.Dispose();
				return imgThumbnail;
			}catch(Exception ex)
			{
				// A missing file is reported here first and again through the
				// FileNotFoundException handler in ThreadUpload when QualityOptimize loads it.
				MessageBox.Show(ex.Message);
				return null;
			}
		}
		public bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// While the flag is false, Dispose hides the form and skips base.Dispose, so the
				// tray menu or a double-click can show it again.
				if(!bIsDisposeOK)
				{
					this.Hide();
					return;
				}else{


					if(components != null)
					{
						components.Dispose();
					}
				
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formUpload));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbCurrent = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.pbAll = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblFileName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblFileSizeKB = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.notifyIconUpload = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.ultraGroupBox2);
            this.panel1.Controls.Add(this.ultraGroupBox1);
            this.panel1.Controls.Add(this.ultraGroupBox3);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(306, 320);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(144, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(152, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Übertragung Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.label1);
            this.ultraGroupBox2.Controls.Add(this.pbCurrent);
            this.ultraGroupBox2.Controls.Add(this.pbAll);
            this.ultraGroupBox2.Controls.Add(this.label2);
            this.ultraGroupBox2.Location = new System.Drawing.Point(8, 152);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(296, 128);
            this.ultraGroupBox2.SupportThemes = false;
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "Uploadstatus";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 13;
            this.label1.Text = "Aktuelle Datei";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCurrent
            // 
            this.pbCurrent.Location = new System.Drawing.Point(120, 40);
            this.pbCurrent.Name = "pbCurrent";
            this.pbCurrent.Size = new System.Drawing.Size(152, 23);
            this.pbCurrent.TabIndex = 10;
            this.pbCurrent.Text = "[Formatted]";
            // 
            // pbAll
            // 
            this.pbAll.Location = new System.Drawing.Point(120, 80);
            this.pbAll.Name = "pbAll";
            this.pbAll.Size = new System.Drawing.Size(152, 23);
            this.pbAll.TabIndex = 11;
            this.pbAll.Text = "[Formatted]";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 12;
            this.label2.Text = "Gesamtstatus";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.pictureBox1);
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 8);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(144, 136);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Vorschau";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 104);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox3.Controls.Add(this.lblFileName);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox3.Controls.Add(this.lblFileSizeKB);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Location = new System.Drawing.Point(160, 8);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(144, 136);
            this.ultraGroupBox3.SupportThemes = false;
            this.ultraGroupBox3.TabIndex = 0;
            this.ultraGroupBox3.Text = "Info";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(8, 32);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(88, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Aktuelle Datei:";
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(8, 56);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(120, 32);
            this.lblFileName.TabIndex = 0;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(8, 104);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(48, 23);
            this.ultraLabel3.TabIndex = 0;
            this.ultraLabel3.Text = "Größe:";
            // 
            // lblFileSizeKB
            // 
            appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
            this.lblFileSizeKB.Appearance = appearance1;
            this.lblFileSizeKB.Location = new System.Drawing.Point(56, 104);
            this.lblFileSizeKB.Name = "lblFileSizeKB";
            this.lblFileSizeKB.Size = new System.Drawing.Size(48, 23);
            this.lblFileSizeKB.TabIndex = 0;
            this.lblFileSizeKB.Text = "0";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(104, 104);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(24, 23);
            this.ultraLabel5.TabIndex = 0;
            this.ultraLabel5.Text = "KB";
            // 
            // notifyIconUpload
            // 
            this.notifyIconUpload.ContextMenu = this.contextMenu;
            this.notifyIconUpload.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconUpload.Icon")));
            this.notifyIconUpload.Text = "calvato communicator";
            this.notifyIconUpload.Visible = true;
            this.notifyIconUpload.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIconUpload_MouseDown);
            this.notifyIconUpload.DoubleClick += new System.EventHandler(this.notifyIconUpload_DoubleClick);
            this.notifyIconUpload.Click += new System.EventHandler(this.notifyIconUpload_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem1});
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Download beenden";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.DefaultItem = true;
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "Download anzeigen";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(48, 296);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 16);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // formUpload
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(306, 320);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "formUpload";
            this.Text = "calvato - communicator";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.formUpload_Closing);
            this.Load += new System.EventHandler(this.formUpload_Load_1);
            this.Load += new System.EventHandler(this.formUpload_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void formUpload_Load(object sender, System.EventArgs e)
		{
		
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void formUpload_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the window during a transfer only hides it; the worker keeps sending.
			if(!bIsDisposeOK)
			{
				e.Cancel=true;
				this.Hide();
			}
		}

		private void formUpload_Load_1(object sender, System.EventArgs e)
		{
		
		}

		private void RequestCancel()
		{
			// The default button is No, so pressing Enter does not cancel the order.
			if(MessageBox.Show("Wenn Sie die Übertragung abbrechen, wird die Bestellung nicht durchgeführt!\n\nWollen Sie die Übertragung wirklich abbrechen?",
				"Übertragung abbrechen?",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				// The flag is set before Dispose so that Dispose really releases the form and the
				// worker stops at its next check.
				this.bIsDisposeOK=true;
				this.Dispose();
			}
		}

		/// <summary>
		/// Also triggered by Escape, since btnCancel is the form's CancelButton.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			RequestCancel();
		}

		private void notifyIconUpload_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			RequestCancel();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Show();
		}

		private void notifyIconUpload_DoubleClick(object sender, System.EventArgs e)
		{
			this.Show();
		}

		private void notifyIconUpload_Click(object sender, System.EventArgs e)
		{
		
		}
        private long JpegQualityFactor(System.Drawing.SizeF pictureSize, long pictureBytes)
        {
            /*
             * 75-88% compression ratio versus original photo
             * one third versus original quality from a D-SLR @ ISO 100
             * not 100% precise, but good Algo
             */
            float Result,top;
            float fBitsPerPixel;
            // Multiplying by 8 turns the byte count into bits.
            fBitsPerPixel = (pictureBytes * 8) / (pictureSize.Width * pictureSize.Height);
            // Example: 3,000,000 bytes for 4000 x 3000 px is 2 bits per pixel, giving 100 - 15 =
            // 85; 1 bpp or less clamps to 100, and 3 bpp or more clamps to 70.
            top = 100 - (fBitsPerPixel - 1) * 15;
            Result = Math.Max(Math.Min(top, 100), MAX_COMPRESSION);
            return (long)Result;
        }

	}
}
