/*
 * Works out an attachment's file type, from its URL when none is set, and maps that type to an
 * icon resource name.
 */
using System.IO;

namespace Ixrolia.Entities {
	public class AttachmentDto {
		private string fileType;
		public string FileName { get; set; }
		public string Url { get; set; }

		public string FileType {
			// A set type wins; otherwise the URL's extension without its dot is used, so
			// "docs/a.pdf" gives "pdf", while a null or empty URL leaves null.
			get => this.fileType ?? (Url?.Length > 0 ? Path.GetExtension(Url).TrimStart('.') : this.fileType);
			set => this.fileType = value;
		}

		public string FileIcon {
			get {
				if (string.IsNullOrEmpty(this.FileType)) return "Attachments.UndefinedFile.svg";

				// Matching is exact, so "PDF" falls to the undefined icon.
				var cssClass = FileType switch {
					"pdf" => "Attachments.Pdf.svg",
					"xlsx" => "Attachments.Excel.svg",
					"xls" => "Attachments.Excel.svg",
					"docx" => "Attachments.Word.svg",
					"doc" => "Attachments.Word.svg",
					"csv" => "Attachments.Csv.svg",
					"pptx" => "Attachments.Powerpoint.svg",
					"ppt" => "Attachments.Powerpoint.svg",
					"jpeg" => "Attachments.Jpeg.svg",
					"jpg" => "Attachments.Jpeg.svg",
					"png" => "Attachments.Png.svg",
					_ => "Attachments.UndefinedFile.svg"
				};

				return cssClass;
			}
		}
	}
}
