-- Called as "EXEC SP_License_Usage_Report 'from','to'" (frmUsageReport.cs:61) with the texts
-- "yyyy-MM-dd 00:00:000 " and "yyyy-MM-dd HH:mm:ss" (the end of the last day). Tables[0] is bound as it is to the
-- grid whose columns are LOG_DATE and PEAK_USAGE (frmUsageReport.cs:456, 478).
-- One row per day on which a session (USER_LOG) began within the range: LOG_DATE is that day and PEAK_USAGE the most
-- sessions open at once that day, counted at each login (a session is open from LOGIN_ON until LOGOUT_ON; one with
-- no LOGOUT_ON, until the end of the day it began). The range starts at the date part of @FROM_DATE (its odd time "00:00:000"
-- is not a time that a date conversion reads).
CREATE PROCEDURE SP_License_Usage_Report @FROM_DATE VARCHAR(50), @TO_DATE VARCHAR(50)
AS
BEGIN
    CREATE TABLE #USAGE (LOG_DATE DATETIME, PEAK_USAGE INT);

    INSERT INTO #USAGE (LOG_DATE, PEAK_USAGE)
    SELECT CONVERT(DATETIME, S.LOG_DAY), MAX(S.OPEN_SESSIONS)
    FROM (SELECT CONVERT(VARCHAR(10), UL.LOGIN_ON, 120) AS LOG_DAY,
                 (SELECT COUNT(*) FROM USER_LOG UL2
                  WHERE DATEDIFF(SECOND, UL2.LOGIN_ON, UL.LOGIN_ON) >= 0
                    AND (DATEDIFF(SECOND, UL.LOGIN_ON, UL2.LOGOUT_ON) > 0
                         OR (UL2.LOGOUT_ON IS NULL AND CONVERT(VARCHAR(10), UL2.LOGIN_ON, 120) = CONVERT(VARCHAR(10), UL.LOGIN_ON, 120)))) AS OPEN_SESSIONS
          FROM USER_LOG UL
          WHERE DATEDIFF(SECOND, CONVERT(DATETIME, CONVERT(VARCHAR(10), @FROM_DATE)), UL.LOGIN_ON) >= 0
            AND DATEDIFF(SECOND, UL.LOGIN_ON, CONVERT(DATETIME, @TO_DATE)) >= 0) S
    GROUP BY S.LOG_DAY;

    SELECT LOG_DATE, PEAK_USAGE FROM #USAGE ORDER BY LOG_DATE;
    DROP TABLE #USAGE;
END
