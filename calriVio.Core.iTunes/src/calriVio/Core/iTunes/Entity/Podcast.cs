/*
 * Extends Track with a podcast's feed URL, title and author list. The strings start empty and the
 * author list starts empty, so addPodcastAuthor works without setup.
 */
using System.Collections.Generic;
namespace calriVio.Core.iTunes.Entity
{
	public class Podcast : Track
	{
		private string _podcasturl = "";

		private string _podcasttitle = "";

		private System.Collections.Generic.List<string> podcastAuthors = new System.Collections.Generic.List<string>();

		public string Podcasturl
		{
			get
			{
				return this._podcasturl;
			}
			set
			{
				this._podcasturl = value;
			}
		}

		public string Podcasttitle
		{
			get
			{
				return this._podcasttitle;
			}
			set
			{
				this._podcasttitle = value;
			}
		}

		public System.Collections.Generic.List<string> PodcastAuthors
		{
			get
			{
				return this.podcastAuthors;
			}
			set
			{
				this.podcastAuthors = value;
			}
		}

		public void addPodcastAuthor(string author)
		{
			// Appends in call order and keeps duplicates; after PodcastAuthors is set to null,
			// this throws.
			this.podcastAuthors.Add(author);
		}
	}
}
