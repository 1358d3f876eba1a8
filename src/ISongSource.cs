/*
 * A song catalogue: SongTextDatabase and SongDatabaseUpdated each keep one.
 */
using System.Collections.Generic;

public interface ISongSource
{
	List<SongModel> GetAllSongs ();

	SongModel GetSongById (int id);

	void AddOrReplaceSong (SongModel song);
}
