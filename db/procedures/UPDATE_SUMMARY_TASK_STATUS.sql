-- Called as "EXEC UPDATE_SUMMARY_TASK_STATUS N'<WBS_ID>',0" once per WBS, after UPDATE_TASK_PERC
-- (cCustomReports.TaskBasedReport.cs:327, cCustomReports.TaskBasedReport.Named.cs:300, Nucleus_GateWay/cWorkBreakdownStructure.cs:27); only the return
-- code is read.
-- Each summary task (IS_SUMMARY = 1) of the WBS that has subtasks (PARENT_ID) takes from its direct subtasks:
-- PERCENT_COMPLETED, PLANNED_PERCENT and FORECAST_PERCENT as their average, and STATUS (0 unscheduled, 1 scheduled,
-- 2 WIP, 3 issued, 4 completed) as: the status they all share; else 1 if none is past scheduled; else 3 if all are
-- issued or completed; else 2.
-- A summary task is done after the summary tasks under it: each pass does those with no summary task left to do
-- under them, and the procedure calls itself for the next pass (@PASS, left out by the callers), up to the nesting
-- limit of 32. @FLAG is 0 at every call and changes nothing.
CREATE PROCEDURE UPDATE_SUMMARY_TASK_STATUS @WBS_ID NVARCHAR(50), @FLAG INT = 0, @PASS INT = 0
AS
BEGIN
    IF @PASS = 0
    BEGIN
        CREATE TABLE #SUMMARY_TO_DO (TASK_ID INT, READY INT);
        INSERT INTO #SUMMARY_TO_DO (TASK_ID, READY)
        SELECT TASK_ID, 0 FROM WBS_DETAILS WHERE WBS_ID = CONVERT(INT, @WBS_ID) AND IS_SUMMARY = 1;
    END

    UPDATE #SUMMARY_TO_DO SET READY = 1
    WHERE NOT EXISTS (SELECT 1 FROM WBS_DETAILS C INNER JOIN #SUMMARY_TO_DO P ON P.TASK_ID = C.TASK_ID
                      WHERE C.PARENT_ID = #SUMMARY_TO_DO.TASK_ID);

    UPDATE WBS_DETAILS SET
        PERCENT_COMPLETED = (SELECT ROUND(AVG(ISNULL(C.PERCENT_COMPLETED, 0)), 2) FROM WBS_DETAILS C WHERE C.PARENT_ID = WBS_DETAILS.TASK_ID),
        PLANNED_PERCENT = (SELECT ROUND(AVG(ISNULL(C.PLANNED_PERCENT, 0)), 2) FROM WBS_DETAILS C WHERE C.PARENT_ID = WBS_DETAILS.TASK_ID),
        FORECAST_PERCENT = (SELECT ROUND(AVG(ISNULL(C.FORECAST_PERCENT, 0)), 2) FROM WBS_DETAILS C WHERE C.PARENT_ID = WBS_DETAILS.TASK_ID),
        STATUS = (SELECT CASE
                    WHEN MIN(ISNULL(C.STATUS, 0)) = MAX(ISNULL(C.STATUS, 0)) THEN MIN(ISNULL(C.STATUS, 0))
                    WHEN MAX(ISNULL(C.STATUS, 0)) <= 1 THEN 1
                    WHEN MIN(ISNULL(C.STATUS, 0)) >= 3 THEN 3
                    ELSE 2 END
                  FROM WBS_DETAILS C WHERE C.PARENT_ID = WBS_DETAILS.TASK_ID)
    WHERE TASK_ID IN (SELECT TASK_ID FROM #SUMMARY_TO_DO WHERE READY = 1)
      AND EXISTS (SELECT 1 FROM WBS_DETAILS C WHERE C.PARENT_ID = WBS_DETAILS.TASK_ID);

    DECLARE @DONE INT = (SELECT COUNT(*) FROM #SUMMARY_TO_DO WHERE READY = 1);
    DELETE FROM #SUMMARY_TO_DO WHERE READY = 1;

    IF @DONE > 0 AND EXISTS (SELECT 1 FROM #SUMMARY_TO_DO)
    BEGIN
        DECLARE @NEXT_PASS INT = @PASS + 1;
        EXEC UPDATE_SUMMARY_TASK_STATUS @WBS_ID, @FLAG, @NEXT_PASS;
    END
    ELSE
        DROP TABLE #SUMMARY_TO_DO;
END
