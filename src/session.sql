-- One row a run, stored by SessionPusher.
CREATE TABLE IF NOT EXISTS session (
  id INT AUTO_INCREMENT PRIMARY KEY,
  session_start DATETIME,
  session_end DATETIME,
  graphics_device VARCHAR(255),
  shader_level INT,
  high_quality TINYINT,
  pure_skin TINYINT,
  user_id INT,
  control_id INT,
  level_id INT,
  difficulty_id INT,
  hands_on TINYINT,
  level_complete TINYINT,
  score INT,
  speed FLOAT,
  distance INT,
  gold INT,
  dots INT
);
