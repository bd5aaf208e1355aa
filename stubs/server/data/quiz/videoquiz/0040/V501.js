// Stands in for the quiz host's quiz of video 501 (key 0040)
questions[0] = "What is Mark doing on Saturday?";
choices[0][0] = "Going hiking";
choices[0][1] = "Working";
choices[0][2] = "Visiting his parents";
answers[0] = 0;
response[0] = "He is going hiking with friends.";
questions[1] = "What does Mark do on Sunday?";
choices[1][0] = "He plays football";
choices[1][1] = "He sleeps late";
choices[1][2] = "He cooks a big lunch";
answers[1] = [1,2];
response[1] = "He sleeps late and cooks a big lunch.";
