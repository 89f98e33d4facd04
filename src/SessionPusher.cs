using UnityEngine;
using System;
using System.Collections;
using System.Threading.Tasks;
using MySqlConnector;

/// <summary>
/// Stores one row a run in the session table (see session.sql) without holding up the frames.
/// </summary>
[Serializable]
public class SessionPusher : MonoBehaviour {

	/// <summary> the database of this machine </summary>
	public string connection = "Server=localhost;Database=runner;User ID=runner;Password=runner";

	public IEnumerator PushSession (object sessionStart, string graphicsDevice, int shaderLevel, object isHighQuality, object isPure, int userId, int controlId, int levelId, int difficultyId, object isHandsOn, int isLevelComplete, int score, float speed, int distance, int gold, int dots, object sessionEnd) {
		object[] values = {sessionStart, sessionEnd, graphicsDevice, shaderLevel, isHighQuality, isPure, userId, controlId, levelId, difficultyId, isHandsOn, isLevelComplete, score, speed, distance, gold, dots};
		Task store = Store(values);
		while (!store.IsCompleted) yield return null;
		if (store.IsFaulted) Debug.Log("Session not stored: " + store.Exception.InnerException.Message);
	}

	async Task Store (object[] values) {
		using (MySqlConnection db = new MySqlConnection(connection)) {
			await db.OpenAsync();
			MySqlCommand insert = new MySqlCommand("INSERT INTO session (session_start, session_end, graphics_device, shader_level, high_quality, pure_skin, user_id, control_id, level_id, difficulty_id, hands_on, level_complete, score, speed, distance, gold, dots) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)", db);
			for (int p = 0; p < values.Length; p++) insert.Parameters.AddWithValue("@p" + p, values[p]);
			await insert.ExecuteNonQueryAsync();
		}
	}
}
